namespace Dalvidex.Web.UI.AjaxAbstractions
{
    /// <summary>
    /// The output modes passed to ScriptControlDescriptorBase.WriteScript(ScriptType).
    /// </summary>
    public enum ScriptType
    {
        StandAlone = 0,
        NewOnly = 1,
        ConfigOnly = 2
    }
}
