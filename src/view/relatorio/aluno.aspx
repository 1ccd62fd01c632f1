<%@ Page Title="Relatório de alunos" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="aluno.aspx.cs" Inherits="priverix.view.relatorio.aluno" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Relatório de alunos</h2>
            <p>
                <asp:Label runat="server" AssociatedControlID="TextBoxFiltroMatricula" Text="Matrícula:" />
                <asp:TextBox ID="TextBoxFiltroMatricula" runat="server" />
                <asp:Label runat="server" AssociatedControlID="TextBoxFiltroCpf" Text="CPF:" />
                <asp:TextBox ID="TextBoxFiltroCpf" runat="server" />
                <asp:Label runat="server" AssociatedControlID="TextBoxFiltroNome" Text="Nome:" />
                <asp:TextBox ID="TextBoxFiltroNome" runat="server" />
                <asp:Label runat="server" AssociatedControlID="TextBoxFiltroDataNasc" Text="Data de nascimento:" />
                <asp:TextBox ID="TextBoxFiltroDataNasc" runat="server" />
                <asp:Label runat="server" AssociatedControlID="TextBoxFiltroNomeAtividade" Text="Atividade:" />
                <asp:TextBox ID="TextBoxFiltroNomeAtividade" runat="server" />
            </p>
            <p>
                <asp:Button ID="ButtonFiltrar" runat="server" Text="Filtrar" OnClick="ButtonFiltrar_Click" />
                <asp:Button ID="ButtonMostrarTodos" runat="server" Text="Mostrar todos" OnClick="ButtonMostrarTodos_Click" />
            </p>
            <rsweb:ReportViewer ID="ReportViewer1" runat="server">
                <LocalReport>
                    <DataSources>
                        <rsweb:ReportDataSource Name="DataSetAluno" DataSourceId="SqlDataSourceListarAluno" />
                    </DataSources>
                </LocalReport>
            </rsweb:ReportViewer>
            <asp:SqlDataSource ID="SqlDataSourceListarAluno" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select * from ViewAluno">
                <%-- declared, though empty, so that Mono can restore the parameters that the filters add --%>
                <SelectParameters></SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
