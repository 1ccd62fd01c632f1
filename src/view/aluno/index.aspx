<%@ Page Title="Alunos" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="priverix.view.aluno.index" EnableEventValidation="false" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Alunos</h2>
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
                <asp:Button ID="ButtonInserir" runat="server" Text="Inserir" OnClick="ButtonInserir_Click" />
            </p>
            <asp:GridView ID="GridViewAluno" runat="server" DataSourceID="SqlDataSourceListarAluno" DataKeyNames="Id"
                AutoGenerateColumns="False" OnRowCreated="GridViewAluno_RowCreated">
                <SelectedRowStyle BackColor="#C5D9F1" Font-Bold="True" />
                <Columns>
                    <asp:BoundField DataField="Id" HeaderText="Id" />
                    <asp:BoundField DataField="Matricula" HeaderText="Matrícula" />
                    <asp:BoundField DataField="Nome" HeaderText="Nome" />
                    <asp:BoundField DataField="Cpf" HeaderText="CPF" />
                    <asp:BoundField DataField="DataNasc" HeaderText="Data de nascimento" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="NomeAtividade" HeaderText="Atividade" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="SqlDataSourceListarAluno" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select * from ViewAluno">
                <%-- declared, though empty, so that Mono can restore the parameters that the filters add --%>
                <SelectParameters></SelectParameters>
            </asp:SqlDataSource>
            <asp:Repeater ID="RepeaterAluno" runat="server" DataSourceID="SqlDataSourceObterAluno">
                <ItemTemplate>
                    <h3>Aluno selecionado</h3>
                    <p>
                        Matrícula: <%# Eval("Matricula") %><br />
                        CPF: <%# Eval("Cpf") %><br />
                        Nome: <%# Eval("Nome") %><br />
                        Endereço: <%# Eval("Endereco") %><br />
                        CEP: <%# Eval("Cep") %><br />
                        Telefone: <%# Eval("Telefone") %><br />
                        E-mail: <%# Eval("Email") %><br />
                        Data de nascimento: <%# Eval("DataNasc", "{0:dd/MM/yyyy}") %><br />
                        Atividade: <%# Eval("NomeAtividade") %>
                    </p>
                    <asp:Button ID="ButtonAlterar" runat="server" Text="Alterar" OnClick="ButtonAlterar_Click" />
                    <asp:Button ID="ButtonExcluir" runat="server" Text="Excluir" OnClick="ButtonExcluir_Click" />
                </ItemTemplate>
            </asp:Repeater>
            <asp:SqlDataSource ID="SqlDataSourceObterAluno" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select * from ViewAluno where Id = @Id">
                <SelectParameters>
                    <asp:ControlParameter Name="Id" ControlID="GridViewAluno" PropertyName="SelectedValue" Type="Int32" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
