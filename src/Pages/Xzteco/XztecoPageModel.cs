using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco
{
    /// <summary>
    /// Base of the module's page models.
    /// </summary>
    public abstract class XztecoPageModel : AbpPageModel
    {
    }
}
