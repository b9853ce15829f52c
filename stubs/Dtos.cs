// Stand-in for ABP's Volo.Abp.Application.Dtos and the form attributes of its Bootstrap tag helpers.
namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    /// <summary>
    /// Leaves a property off a generated form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicFormIgnoreAttribute : Attribute;

    /// <summary>
    /// Names the page model property that holds a select's choices.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SelectItemsAttribute(string itemsListPropertyName) : Attribute
    {
        public string ItemsListPropertyName => itemsListPropertyName;
    }
}
