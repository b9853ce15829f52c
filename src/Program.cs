/*
 * Configures and runs the web app: Razor Pages with localized labels, cookie sign-in, one
 * authorization policy per menu entry, a SQLite database through XztecoDbContext, and the app
 * services that pages and endpoints resolve per request. At startup it makes sure the database
 * schema exists, then serves the pages and two JSON list endpoints.
 */
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using Microsoft.Extensions.WebEncoders;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.ObjectMapping;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Face.Xzteco.Custs;
using Zalvotia.Ics.Face.Xzteco.Devs;
using Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore;
using Zalvotia.Ics.Face.Xzteco.Files;
using Zalvotia.Ics.Face.Xzteco.Localization;
using Zalvotia.Ics.Face.Xzteco.Web.Menus;

var builder = WebApplication.CreateBuilder(args);

// Form labels are the view models' Display names, looked up in XztecoResource.
builder.Services.AddLocalization();
// Chinese text is written as it is, not as character references.
builder.Services.Configure<WebEncoderOptions>(o => o.TextEncoderSettings = new TextEncoderSettings(UnicodeRanges.All));
builder.Services.AddRazorPages()
    .AddDataAnnotationsLocalization(o => o.DataAnnotationLocalizerProvider = (_, factory) => factory.Create(typeof(XztecoResource)));

// Pages that need a signed-in user send a signed-out one to this login page, with the asked-for
// address kept in the query.
builder.Services.AddAuthentication("Cookies").AddCookie("Cookies", o => o.LoginPath = "/Account/Login");
// One policy per permission; a signed-in user is granted them all, a signed-out one none.
builder.Services.AddAuthorization(o =>
{
    foreach (var name in new[] { XztecoMenus.XztecoDev, XztecoMenus.XztecoCust, XztecoMenus.XztecoDevCust, XztecoMenus.XztecoFile })
    {
        o.AddPolicy(name, policy => policy.RequireAuthenticatedUser());
    }
});

// Minimal API results write enums as names, so Status reads "Normal" rather than 0.
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
builder.Services.AddDbContext<XztecoDbContext>(o => o.UseSqlite(builder.Configuration.GetConnectionString("Default")));
builder.Services.AddHttpContextAccessor()
    .AddScoped<MenuManager>()
    .AddScoped<IMenuContributor, XztecoMenuContributor>()
    .AddSingleton<IObjectMapper, MapsterObjectMapper>()
    .AddScoped<IXztecoCustAppService, XztecoCustAppService>()
    .AddScoped<IXztecoDevCustAppService, XztecoDevCustAppService>()
    .AddScoped<IXztecoFileAppService, XztecoFileAppService>();

var app = builder.Build();

// The context is scoped, so it needs a scope here; EnsureCreated builds the tables when they are
// missing and leaves an existing schema as it is.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<XztecoDbContext>().Database.EnsureCreated();
}

app.UseStaticFiles();
// Authentication runs first so that authorization sees the cookie's user.
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
// The lists that the pages look up client-side.
app.MapGet("/api/app/xzteco-cust", (IXztecoCustAppService service) => service.GetListAsync()).RequireAuthorization();
app.MapGet("/api/app/xzteco-dev-cust", (string sn, IXztecoDevCustAppService service) => service.GetListAsync(sn));
app.Run();
