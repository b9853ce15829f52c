/*
 * Creates a customer record. The base post first saves any uploaded face image. ViewModel, now
 * carrying that FaceId, is then mapped to CreateXztecoCustDto and passed to the customer service.
 */
using Zalvotia.Ics.Face.Xzteco.Custs;
using Zalvotia.Ics.Face.Xzteco.Custs.Dtos;
using Zalvotia.Ics.Face.Xzteco.Files;
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Threading.Tasks;
using Volo.Abp.ObjectMapping;
using static Zalvotia.Ics.Face.Xzteco.Enums.XztecoCustEnum;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust
{
    /// <summary>
    /// Any signed-in user may post here. No finer permission is checked.
    /// </summary>
    [Authorize()]
    public class CreateModalModel : BaseXztecoCustModal
    {
        private readonly IXztecoCustAppService _service;
        public CreateModalModel(IXztecoCustAppService service, IXztecoFileAppService xztecoFileAppService, IConfiguration configuration)
            : base(xztecoFileAppService, configuration)
        {

            _service = service;
            // ViewModel starts as an empty instance, so it is not null when the page runs before
            // form binding.
            ViewModel = new CreateEditXztecoCustViewModel();
        }

        public override async Task<IActionResult> OnPostAsync()
        {
            // This must run before the mapping below, or an uploaded image's id would not reach
            // the created customer.
            await base.OnPostAsync();
            var createInput = ObjectMapper.Map<CreateEditXztecoCustViewModel, CreateXztecoCustDto>(ViewModel);
            // The service result is not used. The modal only answers 204 No Content.
            await _service.CreateAsync(createInput);

            return NoContent();

        }



    }
}
