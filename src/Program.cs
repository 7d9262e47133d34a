/*
 * Configures and starts the web app: a MySQL-provider database context, session, cookie sign-in
 * for pages and JWT bearer tokens; it then seeds the database before the request pipeline runs.
 */
using System.Text;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.IdentityModel.Tokens;
using TransportadoraWeb.APIs.Auth.Config;
using TransportadoraWeb.BD;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddDbContext<TransportadoraContext>(options => options
    .UseMySql(builder.Configuration.GetConnectionString("TransportadoraContext"), new MariaDbServerVersion(new Version(10, 11)))
    // The designers carry no model snapshot; Migrate() must not stop on EF's pending-changes check.
    .ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning)));

// Session needs a distributed cache; the in-memory one keeps session data in this process, so a
// restart loses it.
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();

builder.Services.Configure<JwtConfig>(builder.Configuration.GetSection("JwtConfig"));
// Cookies is the default scheme, so [Authorize] without a scheme and SignOutAsync() use it; Bearer
// applies only where it is asked for by name.
builder.Services.AddAuthentication("Cookies")
    .AddCookie("Cookies", options =>
    {
        options.LoginPath = "/Conta/Login";
        options.AccessDeniedPath = "/acesso-negado.html";
    })
    .AddJwtBearer("Bearer", options =>
    {
        // Tokens are checked for their signature and, by default, their lifetime; issuer and
        // audience are not validated.
        options.TokenValidationParameters = new TokenValidationParameters
        {
            ValidateIssuerSigningKey = true,
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(builder.Configuration["JwtConfig:Secret"] ?? "")),
            ValidateIssuer = false,
            ValidateAudience = false
        };
    });

// IgnoreCycles lets entities whose navigations point back at each other be serialized to JSON.
builder.Services.AddControllersWithViews()
    .AddJsonOptions(options => options.JsonSerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);

var app = builder.Build();

// The context is scoped, so it is resolved from a scope of its own before the app takes requests.
using (var scope = app.Services.CreateScope())
{
    new InicializadorBD(scope.ServiceProvider.GetRequiredService<TransportadoraContext>()).Run();
}

app.UseStaticFiles();
app.UseRouting();
app.UseSession();
app.UseAuthentication();
app.UseAuthorization();

// The area route is mapped before the default one so URLs starting with an area name reach that
// area.
app.MapControllerRoute("areas", "{area:exists}/{controller=Home}/{action=Index}/{id?}");
// Sends the empty path to the Home controller of the Administrativo area.
app.MapAreaControllerRoute("inicio", "Administrativo", "", new { controller = "Home", action = "Index" });
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");

app.Run();

public partial class Program { }
