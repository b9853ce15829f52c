/*
 * Adds an "Xzteco" group to the main menu with up to three child links to the device, customer and
 * record pages. Each link is added only if the current user is granted the permission whose name
 * matches that link's name. Calls for any other menu fall through and change nothing.
 */
using Zalvotia.Ics.Face.Xzteco.Localization;
using System.Threading.Tasks;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.Face.Xzteco.Web.Menus
{
    public class XztecoMenuContributor : IMenuContributor
    {
        public async Task ConfigureMenuAsync(MenuConfigurationContext context)
        {
            // Menu contributors are called for every menu, so this check keeps the group out of
            // menus other than the main one.
            if (context.Menu.Name == StandardMenus.Main)
            {
                await ConfigureMainMenuAsync(context);
            }
        }

        private async Task ConfigureMainMenuAsync(MenuConfigurationContext context)
        {
            var l = context.GetLocalizer<XztecoResource>();
            var group = new ApplicationMenuItem("Xzteco",l["Menu:Xzteco"],icon: "fa fa-globe");

            // The XztecoMenus constants serve both as menu item names and as the permission names
            // checked here.
            var hasGrant = await context.IsGrantedAsync(XztecoMenus.XztecoDev);
            if(hasGrant) group.AddItem(new ApplicationMenuItem(XztecoMenus.XztecoDev, l["Menu:XztecoDev"], "/Xzteco/Devs/XztecoDev"));

             hasGrant = await context.IsGrantedAsync(XztecoMenus.XztecoCust);
            if(hasGrant) group.AddItem(new ApplicationMenuItem(XztecoMenus.XztecoCust, l["Menu:XztecoCust"], "/Xzteco/Custs/XztecoCust"));

            hasGrant = await context.IsGrantedAsync(XztecoMenus.XztecoRecord);
            if (hasGrant) group.AddItem(new ApplicationMenuItem(XztecoMenus.XztecoRecord, l["Menu:XztecoRecord"], "/Xzteco/Records/XztecoRecord"));

            // The group is added even when no child link was granted.
            context.Menu.AddItem(group);
        }
    }
}
