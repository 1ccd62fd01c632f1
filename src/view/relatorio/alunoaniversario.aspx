<%@ Page Title="Aniversariantes do mês" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="alunoaniversario.aspx.cs" Inherits="priverix.view.relatorio.alunoaniversario" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Aniversariantes do mês</h2>
            <p>
                <asp:Label runat="server" AssociatedControlID="DropDownListFiltroMes" Text="Mês:" />
                <asp:DropDownList ID="DropDownListFiltroMes" runat="server">
                    <asp:ListItem Value="" Text="" />
                    <asp:ListItem Value="1" Text="Janeiro" />
                    <asp:ListItem Value="2" Text="Fevereiro" />
                    <asp:ListItem Value="3" Text="Março" />
                    <asp:ListItem Value="4" Text="Abril" />
                    <asp:ListItem Value="5" Text="Maio" />
                    <asp:ListItem Value="6" Text="Junho" />
                    <asp:ListItem Value="7" Text="Julho" />
                    <asp:ListItem Value="8" Text="Agosto" />
                    <asp:ListItem Value="9" Text="Setembro" />
                    <asp:ListItem Value="10" Text="Outubro" />
                    <asp:ListItem Value="11" Text="Novembro" />
                    <asp:ListItem Value="12" Text="Dezembro" />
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
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
