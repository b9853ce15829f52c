/*
 * Edits one customer, chosen by Id. GET loads the record into ViewModel for the form. POST saves
 * any new face image through the base, then sends ViewModel as the update input.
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
    [Authorize()]
    public class EditModalModel : BaseXztecoCustModal
    {
        /// <summary>
        /// Id comes from the query string on GET and from a hidden field on POST. Both handlers
        /// therefore address the same record.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public long Id { get; set; }

        private readonly IXztecoCustAppService _service;
        public EditModalModel(IXztecoCustAppService service, IXztecoFileAppService xztecoFileAppService, IConfiguration configuration)
            : base(xztecoFileAppService, configuration)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
         var dto =  await _service.GetAsync(Id);
            // Unlike the create modal, the constructor leaves ViewModel unset, so GET is where it
            // gets its values.
            ViewModel = ObjectMapper.Map<XztecoCustDto, CreateEditXztecoCustViewModel>(dto);
        }

        public override async Task<IActionResult> OnPostAsync()
        {
            // The upload must run before the mapping, so a new image replaces FaceId. Without a
            // file, the hidden FaceId field keeps the loaded value.
            await base.OnPostAsync();
            // The update reuses the create DTO type as its input.
            var input = ObjectMapper.Map<CreateEditXztecoCustViewModel, CreateXztecoCustDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            return NoContent();
        }
    }
}
