<%@ Page Title="Relatórios" Language="C#" MasterPageFile="~/priverix.Master" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="priverix.view.relatorio.index" %>

<asp:Content ID="ContentBody" ContentPlaceHolderID="ContentPlaceHolderBody" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Relatórios</h2>
            <asp:RadioButtonList ID="RadioButtonListRelatorio" runat="server">
                <asp:ListItem Value="1" Text="Alunos" />
                <asp:ListItem Value="2" Text="Aniversariantes do mês" />
                <asp:ListItem Value="3" Text="Alunos devedores" />
                <asp:ListItem Value="4" Text="Alunos por atividade" />
            </asp:RadioButtonList>
            <asp:Button ID="ButtonOk" runat="server" Text="Ok" OnClick="ButtonOk_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
