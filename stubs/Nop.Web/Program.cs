// Stand-in for the host program: opens the SQLite database, seeds the host's rows, registers the stand-in services,
// loads the plug-in named by its plugin.json, calls its startups, adds its mapper profiles, installs it once,
// maps the routes and compiles the views (the host's and the plug-in's) at run time.
using Nop.Web.Host;

var builder = WebApplication.CreateBuilder(args);
var host = new PluginHost(builder.Configuration, builder.Environment);
host.ConfigureServices(builder.Services);

var app = builder.Build();
await host.ConfigureAsync(app);
app.Run();

public partial class Program { }
