/*
 * Page model for the list of customers linked to one device. Sn is bound from the query string on
 * GET and written out as a hidden input. OnGetAsync loads no data.
 */
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Devs.XztecoDevCust
{
    public class IndexModel : XztecoPageModel
    {

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public string Sn { get; set; }

        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }
    }
}
