/*
 * Registers the application's services with dependency injection: infrastructure one by one, then
 * classes found by scanning four assemblies. A scanned class is taken when it is a concrete,
 * top-level class whose name ends in one of the listed suffixes and which implements at least one
 * Priberex interface. It is then registered as scoped under its own type and under each such
 * interface.
 */
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Priberex.DddInfrastructure.EF;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DddInfrastructure.Events;
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Priberex.DmcPlus.Infrastructure.Services;
using Priberex.ImportExport.Core.Excel;

namespace Priberex.DmcPlus.Application.Services;

/// <summary>
/// Composition root of the back end: registers every class the application services run through. The host
/// adds its own ISecurityContext and ICurrentUserInfoProvider (who the current user is).
/// </summary>
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDmcPlus(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddSingleton(configuration);
        services.AddLogging();
        // The connection string named CentroServizi is used, with NodaTime types mapped by Npgsql.
        services.AddDbContext<CentroServiziDbContext>(o =>
            o.UseNpgsql(configuration.GetConnectionString("CentroServizi"), n => n.UseNodaTime()));
        services.AddScoped<IDbContextAccess, DbContextAccess<CentroServiziDbContext>>();
        services.AddScoped<IDomainEventBus, DomainEventBus>();
        services.AddScoped<IValidationContextFactory, ValidationContextFactory>();
        // This single instance is built with the jsonb options. IsService leaves its class out of
        // the scan, so no scoped registration added later can replace it.
        services.AddSingleton<IJsonSerializerService>(new JsonSerializerService(o => JsonbSerialization.Configure(o)));
        services.AddSingleton<IPoliciesService, PoliciesService>();
        services.AddSingleton<IFileService, FileService>();
        services.AddSingleton<IExcelExport, ExcelExport>();
        services.AddScoped<DmcApplicationServiceErrorNotificationHandler>();
        services.AddScoped<DmcApplicationServiceValidator>();

        // Repositories, queries, factories, domain services, validators, event handlers (one registration per
        // event they handle) and application services: each class under its own type and under every interface
        // of the product it implements.
        var assemblies = new[]
        {
            typeof(Centro).Assembly, typeof(CentroServiziDbContext).Assembly,
            typeof(JsonSerializerService).Assembly, typeof(ServiceCollectionExtensions).Assembly
        };
        foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(IsService))
        {
            services.AddScoped(type);
            // A class with several Priberex interfaces, such as a handler of two events, gets one
            // registration per interface. Resolving a collection of an interface therefore returns
            // every class that implements it.
            foreach (var contract in type.GetInterfaces().Where(i => i.Namespace?.StartsWith("Priberex.") == true))
                services.AddScoped(contract, type);
        }
        return services;
    }

    /// <summary>
    /// Matched against the end of the class name, ordinal and case-sensitive: "CentroRepository"
    /// matches, "Centrorepository" does not.
    /// </summary>
    private static readonly string[] ServiceSuffixes = { "Repository", "Query", "Factory", "Service", "Validator", "Handler" };

    /// <summary>
    /// Open generic definitions, abstract, nested and compiler-generated types are left out, as are
    /// classes that implement no Priberex interface.
    /// </summary>
    private static bool IsService(Type type)
        => type is { IsClass: true, IsAbstract: false, IsGenericTypeDefinition: false, IsNested: false }
           && type != typeof(JsonSerializerService)
           && !type.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute))
           && ServiceSuffixes.Any(s => type.Name.EndsWith(s, StringComparison.Ordinal))
           && type.GetInterfaces().Any(i => i.Namespace?.StartsWith("Priberex.") == true);
}
