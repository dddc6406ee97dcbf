using Galbelix.Blazor.Example.Components;
using Galbelix.Blazor.Extensions;

var builder = WebApplication.CreateBuilder(args);
// Serves the library's and AntDesign's _content/ files in every environment.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddGalbelixBlazor();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
