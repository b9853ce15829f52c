/*
 * Form model shared by the customer create and edit modals. Properties marked DynamicFormIgnore
 * are left out of ABP's dynamic form. Only name, sex, card number and the hidden FaceId remain.
 * The page maps this model to and from the customer DTOs.
 */
using Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.Application.Dtos;
using static Zalvotia.Ics.Face.Xzteco.Enums.XztecoCustEnum;

namespace Zalvotia.Ics.Face.Xzteco.Web.Pages.Xzteco.Custs.XztecoCust.ViewModels
{
    public class CreateEditXztecoCustViewModel
    {
         [DynamicFormIgnore]
         [Display(Name = "XztecoCustStatus")]
         public int Status { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustCustCode")]
         public string CustCode { get; set; }

         [Display(Name = "XztecoCustCustName")]
         public string CustName { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustCustDeptName")]
         public string CustDeptName { get; set; }

         /// <summary>
         /// The options come from the page's CustSexList, where 0, 1 and 2 are unknown, male and
         /// female.
         /// </summary>
         [SelectItems("CustSexList")]
         [Display(Name = "XztecoCustCustSex")]
         public int CustSex { get; set; }

         [Display(Name = "XztecoCustCardNo")]
         public string CardNo { get; set; }

         /// <summary>
         /// This and the other ignored fields are not rendered. On create they reach the DTO with
         /// their type defaults: 0, null or DateTime.MinValue.
         /// </summary>
         [DynamicFormIgnore]
         [Display(Name = "XztecoCustCartType")]
         public int CartType { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustCartStatus")]
         public int CartStatus { get; set; }

        /// <summary>
        /// FaceId is a hidden field so an edit post carries the loaded image id back. The base
        /// modal overwrites it when a file is uploaded.
        /// </summary>
        [HiddenInput]
        [Display(Name = "XztecoCustFaceId")]
        public int FaceId { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustCustPlanId")]
         public int CustPlanId { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustBeginTime")]
         public DateTime BeginTime { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustEndTime")]
         public DateTime EndTime { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustVer")]
         public int Ver { get; set; }

         [DynamicFormIgnore]
         [Display(Name = "XztecoCustAsyncId")]
         public string AsyncId { get; set; }

    }
}
