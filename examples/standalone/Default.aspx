<%@ Page Language="C#" %>
<%@ Register Assembly="Dalvidex.Web.UI.AjaxAbstractions" Namespace="Dalvidex.Web.UI.AjaxAbstractions" TagPrefix="ajax" %>
<%@ Register Assembly="Dalvidex.Web.UI.ExtJsControlLibrary" Namespace="Dalvidex.Web.UI.ExtJsControlLibrary" TagPrefix="ext" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Dalvidex.Web.UI.AjaxAbstractions.ScriptManagerBase.GetCurrent(Page).ClientScript.RegisterClientCssInclude("site", "site.css");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Standalone script manager</title>
</head>
<body>
    <ajax:StandaloneScriptManager ID="ScriptManager1" runat="server" />
    <ext:ExtJsSplitButton ID="SplitButton1" runat="server" arrowTooltip="More options" />
    <ext:ExtJsColorMenu ID="ColorMenu1" runat="server" text="Colors">
        <palette value="FF0000" />
    </ext:ExtJsColorMenu>
</body>
</html>
