<%@ Page Title="Alterar aluno" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="alterar.aspx.cs" Inherits="priverix.view.aluno.alterar" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Alterar aluno</h2>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxMatricula" Text="Matrícula:" /> <asp:TextBox ID="TextBoxMatricula" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxCpf" Text="CPF:" /> <asp:TextBox ID="TextBoxCpf" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxNome" Text="Nome:" /> <asp:TextBox ID="TextBoxNome" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxEndereco" Text="Endereço:" /> <asp:TextBox ID="TextBoxEndereco" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxCep" Text="CEP:" /> <asp:TextBox ID="TextBoxCep" runat="server" /></p>
            <p>
                <asp:Label runat="server" AssociatedControlID="DropDownListIdEstado" Text="UF:" />
                <asp:DropDownList ID="DropDownListIdEstado" runat="server" DataSourceID="SqlDataSourceListarEstado"
                    DataTextField="Sigla" DataValueField="Id" AppendDataBoundItems="true">
                    <asp:ListItem Value="" Text="" />
                </asp:DropDownList>
            </p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxTelefone" Text="Telefone:" /> <asp:TextBox ID="TextBoxTelefone" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxEmail" Text="E-mail:" /> <asp:TextBox ID="TextBoxEmail" runat="server" /></p>
            <p><asp:Label runat="server" AssociatedControlID="TextBoxDataNasc" Text="Data de nascimento (dd/mm/yyyy):" /> <asp:TextBox ID="TextBoxDataNasc" runat="server" /></p>
            <p>
                <asp:Label runat="server" AssociatedControlID="DropDownListIdAtividade" Text="Atividade:" />
                <asp:DropDownList ID="DropDownListIdAtividade" runat="server" DataSourceID="SqlDataSourceListarAtividade"
                    DataTextField="Nome" DataValueField="Id" AppendDataBoundItems="true">
                    <asp:ListItem Value="" Text="" />
                </asp:DropDownList>
            </p>
            <p>
                <asp:Button ID="ButtonConfirmar" runat="server" Text="Confirmar" OnClick="ButtonConfirmar_Click" />
                <asp:Button ID="ButtonCancelar" runat="server" Text="Cancelar" OnClick="ButtonCancelar_Click" />
            </p>
            <asp:SqlDataSource ID="SqlDataSourceObterAluno" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>" />
            <asp:SqlDataSource ID="SqlDataSourceListarEstado" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select Id, Sigla from Estado order by Sigla" />
            <asp:SqlDataSource ID="SqlDataSourceListarAtividade" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select Id, Nome from Atividade order by Nome" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
