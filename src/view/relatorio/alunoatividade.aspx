<%@ Page Title="Alunos por atividade" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="alunoatividade.aspx.cs" Inherits="priverix.view.relatorio.alunoatividade" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Alunos por atividade</h2>
            <p>
                <asp:Label runat="server" AssociatedControlID="DropDownListFiltroIdAtividade" Text="Atividade:" />
                <asp:DropDownList ID="DropDownListFiltroIdAtividade" runat="server" DataSourceID="SqlDataSourceListarAtividade"
                    DataTextField="Nome" DataValueField="Id" AppendDataBoundItems="true">
                    <asp:ListItem Value="" Text="" />
                </asp:DropDownList>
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
                SelectCommand="select * from ViewAluno" />
            <asp:SqlDataSource ID="SqlDataSourceListarAtividade" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select Id, Nome from Atividade order by Nome" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
