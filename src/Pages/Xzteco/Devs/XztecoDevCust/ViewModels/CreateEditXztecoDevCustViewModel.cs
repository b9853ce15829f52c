/*
 * Form model for a device-customer link. It pairs DevSn and CustId with times, a status and
 * customer details: name, face id, sex, card number and version. Every property has a display
 * name, and none is excluded from the dynamic form.
 */
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Devs.XztecoDevCust.ViewModels;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.Application.Dtos;
using static Zalvotia.Ics.Face.Xzteco.Enums.XztecoDevCustEnum;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Devs.XztecoDevCust.ViewModels
{
    public class CreateEditXztecoDevCustViewModel 
    {
         [Display(Name = "XztecoDevCustDevSn")]
         public string DevSn { get; set; } 

         /// <summary>
         /// Typed long here, while the select modal fills the DTO's CustId from Convert.ToInt32.
         /// </summary>
         [Display(Name = "XztecoDevCustCustId")]
         public long CustId { get; set; } 

         [Display(Name = "XztecoDevCustCreateTime")]
         public DateTime CreateTime { get; set; } 

         [Display(Name = "XztecoDevCustLastUpdateTime")]
         public DateTime LastUpdateTime { get; set; } 

         /// <summary>
         /// Kept as an int here, while the select modal sets the DTO status from
         /// XztecoDevCustEnum.Normal.
         /// </summary>
         [Display(Name = "XztecoDevCustStatus")]
         public int Status { get; set; } 

         [Display(Name = "XztecoDevCustCustName")]
         public string CustName { get; set; } 

         /// <summary>
         /// Typed long here but int in the customer form model.
         /// </summary>
         [Display(Name = "XztecoDevCustFaceId")]
         public long FaceId { get; set; } 

         [Display(Name = "XztecoDevCustCustSex")]
         public int CustSex { get; set; } 

         [Display(Name = "XztecoDevCustVer")]
         public int Ver { get; set; } 

         [Display(Name = "XztecoDevCustCustCardNo")]
         public string CardNo { get; set; } 

    }
}
