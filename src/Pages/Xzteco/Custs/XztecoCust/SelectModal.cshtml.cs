/*
 * Page model for a customer selection modal, open only to signed-in users. OnGet loads nothing.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust
{
    [Authorize()]
    public class SelectModalModel : PageModel
    {
        public void OnGet()
        {

        }

    }
}
