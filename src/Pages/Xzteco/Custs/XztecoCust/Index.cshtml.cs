/*
 * Page model for the customer list page, open only to signed-in users. OnGetAsync loads no data.
 */
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust
{
    [Authorize()]
    public class IndexModel : XztecoPageModel
    {
        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }
    }
}
