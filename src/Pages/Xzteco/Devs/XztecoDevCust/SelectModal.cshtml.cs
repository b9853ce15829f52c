/*
 * Links chosen customers to the device named by Sn. Each posted id becomes one
 * CreateXztecoDevCustDto with status Normal. The links are created one after another through the
 * device-customer service.
 */
using Zalvotia.Ics.Face.Xzteco.Devs;
using Zalvotia.Ics.Face.Xzteco.Devs.Dtos;
using Zalvotia.Ics.Face.Xzteco.Enums;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Devs.XztecoDevCust
{
    public class SelectModalModel : XztecoPageModel
    {
        /// <summary>
        /// Sn comes from the query string on GET and from a hidden field on POST. Every link made
        /// in one post uses this same device.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public string Sn { get; set; }

        private readonly IXztecoDevCustAppService _xztecoDevCustAppService;

        public SelectModalModel(IXztecoDevCustAppService xztecoDevCustAppService)
        {
            _xztecoDevCustAppService = xztecoDevCustAppService;
        }

        public void OnGet()
        {

        }

        public virtual async Task<IActionResult> OnPostAsync(string[] selectIds)
        {
            // A null or empty selection makes no service calls and still returns 204.
            if(selectIds != null && selectIds.Length > 0)
            {
                // Example: selectIds ["3","7"] makes two create calls, with CustId 3 and 7, both
                // on the same DevSn. A repeated id is sent twice.
                foreach(var item in selectIds)
                {
                    var input = new CreateXztecoDevCustDto();
                    input.DevSn = Sn;
                    // A non-numeric id throws FormatException and stops the loop at that item.
                    input.CustId = Convert.ToInt32(item);
                    input.Status = XztecoDevCustEnum.Normal;
                    await _xztecoDevCustAppService.CreateAsync(input);
                }

            }
            return NoContent();

        }
    }
}
