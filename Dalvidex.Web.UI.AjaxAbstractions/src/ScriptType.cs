/*
 * Names three script kinds; ScriptControlDescriptorBase.GetScript passes Declaration to
 * WriteScript.
 */
namespace Dalvidex.Web.UI.AjaxAbstractions
{
    public enum ScriptType
    {
        Declaration = 0,
        Instance = 1,
        Instantiation = 2
    }
}
