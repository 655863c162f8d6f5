<%@ Page Language="C#" AutoEventWireup="true" Inherits="meldaLin._Default" %>
<%@ Register Assembly="Dalvidex.Web.UI.ExtJsControlLibrary" Namespace="Dalvidex.Web.UI.ExtJsControlLibrary" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>meldaLin</title>
    <script type="text/javascript">function onArrowClick(button, e) { }</script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <ext:ExtJsSplitButton ID="SplitButton1" runat="server" arrowHandler="onArrowClick" arrowTooltip="More options" />
        <ext:ExtJsColorMenu ID="ColorMenu1" runat="server" text="Colors">
            <palette value="FF0000" allowReselect="true" />
        </ext:ExtJsColorMenu>
        <ext:ExtJsDateMenu ID="DateMenu1" runat="server" text="Dates">
            <picker />
        </ext:ExtJsDateMenu>
        <ext:ExtJsMenuCheckItem ID="CheckItem1" runat="server" Checked="false" group="options" />
        <ext:ExtJsMenuColorItem ID="ColorItem1" runat="server">
            <palette colors="FF0000,00FF00,0000FF" />
        </ext:ExtJsMenuColorItem>
        <ext:ExtJsColorPalette ID="ColorPalette1" runat="server" value="0000FF" />
    </form>
</body>
</html>
