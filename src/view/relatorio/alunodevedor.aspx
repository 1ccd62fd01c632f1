<%@ Page Title="Alunos devedores" Language="C#" MasterPageFile="~/priverix.Master" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Alunos devedores</h2>
            <rsweb:ReportViewer ID="ReportViewer1" runat="server">
                <LocalReport>
                    <DataSources>
                        <rsweb:ReportDataSource Name="DataSetAlunoDevedor" DataSourceId="SqlDataSourceListarAlunoDevedor" />
                    </DataSources>
                </LocalReport>
            </rsweb:ReportViewer>
            <asp:SqlDataSource ID="SqlDataSourceListarAlunoDevedor" runat="server"
                ConnectionString="<%$ ConnectionStrings:priverix %>" ProviderName="<%$ ConnectionStrings:priverix.ProviderName %>"
                SelectCommand="select * from ViewAlunoDevedor" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
