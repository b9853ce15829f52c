// Stand-in for ABP's Volo.Abp.UI.Navigation: menus, their contributors and a manager that runs them.
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.UI.Navigation
{
    public static class StandardMenus
    {
        public const string Main = "Main";
    }

    public interface IMenuContributor
    {
        Task ConfigureMenuAsync(MenuConfigurationContext context);
    }

    public class ApplicationMenu(string name)
    {
        public string Name => name;
        public List<ApplicationMenuItem> Items { get; } = [];
        public void AddItem(ApplicationMenuItem item) => Items.Add(item);
    }

    public class ApplicationMenuItem(string name, string displayName, string url = null, string icon = null)
    {
        public string Name => name;
        public string DisplayName => displayName;
        public string Url => url;
        public string Icon => icon;
        public List<ApplicationMenuItem> Items { get; } = [];
        public void AddItem(ApplicationMenuItem item) => Items.Add(item);
    }

    public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider services, ClaimsPrincipal user)
    {
        public ApplicationMenu Menu => menu;

        public IStringLocalizer GetLocalizer<T>() => services.GetRequiredService<IStringLocalizerFactory>().Create(typeof(T));

        /// <summary>
        /// A name with no authorization policy is not granted.
        /// </summary>
        public async Task<bool> IsGrantedAsync(string name)
        {
            // For a name with no policy this returns false, unlike ABP, where asking for a policy
            // that cannot be found throws.
            if (await services.GetRequiredService<IAuthorizationPolicyProvider>().GetPolicyAsync(name) == null)
            {
                return false;
            }
            return (await services.GetRequiredService<IAuthorizationService>().AuthorizeAsync(user, name)).Succeeded;
        }
    }

    /// <summary>
    /// Builds a menu for the current user by running every registered IMenuContributor.
    /// </summary>
    public class MenuManager(IEnumerable<IMenuContributor> contributors, IServiceProvider services, IHttpContextAccessor http)
    {
        public async Task<ApplicationMenu> GetAsync(string name)
        {
            var context = new MenuConfigurationContext(new ApplicationMenu(name), services, http.HttpContext?.User ?? new ClaimsPrincipal());
            foreach (var contributor in contributors)
            {
                await contributor.ConfigureMenuAsync(context);
            }
            // The menu comes back exactly as the contributors left it, with none of the sorting
            // and empty-item pruning that ABP's manager performs.
            return context.Menu;
        }
    }
}
