/*
 * Shared base for the customer create and edit modals. It builds the sex options and binds
 * ViewModel from the form. On post it stores the first uploaded file as a file record and writes
 * that record's id into ViewModel.FaceId. Subclasses call this first and then map ViewModel, so
 * the new FaceId reaches their DTO.
 */
using Zalvotia.Ics.Face.Xzteco.Files;
using Zalvotia.Ics.Face.Xzteco.Files.Dtos;
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust
{
    public class BaseXztecoCustModal : XztecoPageModel
    {

        /// <summary>
        /// The view model's CustSex property names this list in its SelectItems attribute, so it
        /// must keep this property name. Its values 0, 1 and 2 bind to that int.
        /// </summary>
        public List<SelectListItem> CustSexList { get; set; }


        [BindProperty]
        public CreateEditXztecoCustViewModel ViewModel { get; set; }

        private readonly IXztecoFileAppService _xztecoFileAppService;
        private readonly IConfiguration _configuration;

        public BaseXztecoCustModal(IXztecoFileAppService xztecoFileAppService, IConfiguration configuration)
        {
            _xztecoFileAppService = xztecoFileAppService;
            _configuration = configuration;
            //显示数据
            CustSexList = new List<SelectListItem>();
            // The labels read unknown, male and female, matching values 0, 1 and 2.
            CustSexList.Add(new SelectListItem("未知", "0"));
            CustSexList.Add(new SelectListItem("男", "1"));
            CustSexList.Add(new SelectListItem("女", "2"));

        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            // Only the first uploaded file is used. With no file, FaceId keeps whatever value the
            // form posted.
            if (HttpContext.Request.Form.Files.Count > 0)
            {
                var file = HttpContext.Request.Form.Files[0];
                using (var ms = new MemoryStream())
                {
                    await file.CopyToAsync(ms);
                    // The stored name is always a new GUID with ".jpg", whatever type the upload
                    // had. CreateTime is local server time.
                    var fileCreateInput = new CreateUpdateXztecoFileDto
                    {
                        FileName = Guid.NewGuid().ToString() + ".jpg",
                        CreateTime = DateTime.Now,
                    };
                    fileCreateInput.FileData = await ms.GetAllBytesAsync();
                    XztecoFileDto faceFile = await _xztecoFileAppService.CreateAsync(fileCreateInput);
                    // Convert.ToInt32 throws if the stored id does not fit in an int.
                    ViewModel.FaceId = Convert.ToInt32(faceFile.Id);
                }
            }

            // Both subclasses ignore this result and return their own.
            return NoContent();
        }

    }
}
