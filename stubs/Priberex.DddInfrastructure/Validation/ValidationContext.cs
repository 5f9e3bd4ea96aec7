// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
using Priberex.DddInfrastructure.Core;

namespace Priberex.DddInfrastructure.Validation;

/// <summary>
/// Validation of one application-service call: the body of IfIsValid runs only when no error was
/// recorded; otherwise it returns an empty result and does not throw. Errors are what the caller gets.
/// </summary>
public interface IValidationContext : IDisposable
{
    IErrorNotificationContext NotificationContext { get; }
    Task<T> IfIsValidAsync<T>(Func<Task<T>> body);
    Task IfIsValidAsync(Func<Task> body);
    T IfIsValid<T>(Func<T> body);
}

public interface IValidationContextFactory
{
    IValidationContext Create();

    /// <summary>Every message recorded by the contexts this factory made.</summary>
    IReadOnlyList<Message> Messages { get; }
}

public sealed class ValidationContextFactory : IValidationContextFactory
{
    private readonly List<Message> messages = new();

    public IReadOnlyList<Message> Messages => messages;

    public IValidationContext Create() => new ValidationContext(messages);
}

internal sealed class ValidationContext : IValidationContext
{
    private readonly ErrorNotificationContext context;

    public ValidationContext(List<Message> collector) => context = new ErrorNotificationContext(throwOnDispose: false, collector);

    public IErrorNotificationContext NotificationContext => context;

    public async Task<T> IfIsValidAsync<T>(Func<Task<T>> body)
    {
        if (context.HasErrors())
            return Empty<T>();
        try
        {
            return await body();
        }
        catch (DomainException e)
        {
            Record(e);
            return Empty<T>();
        }
    }

    public async Task IfIsValidAsync(Func<Task> body)
    {
        if (context.HasErrors())
            return;
        try
        {
            await body();
        }
        catch (DomainException e)
        {
            Record(e);
        }
    }

    public T IfIsValid<T>(Func<T> body)
    {
        if (context.HasErrors())
            return Empty<T>();
        try
        {
            return body();
        }
        catch (DomainException e)
        {
            Record(e);
            return Empty<T>();
        }
    }

    private void Record(DomainException e)
    {
        foreach (var m in e.Messages)
            context.AddError(m);
    }

    /// <summary>The result of a body that did not run: Nothing for a Maybe, a finished task for a task.</summary>
    private static T Empty<T>() => (T)Empty(typeof(T))!;

    private static object? Empty(Type t)
    {
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Maybe<>))
            return Activator.CreateInstance(typeof(Nothing<>).MakeGenericType(t.GetGenericArguments()));
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Task<>))
        {
            var inner = t.GetGenericArguments()[0];
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(inner).Invoke(null, new[] { Empty(inner) });
        }
        if (t == typeof(Task))
            return Task.CompletedTask;
        return t.IsValueType ? Activator.CreateInstance(t) : null;
    }

    public void Dispose()
    {
    }
}

/// <summary>Base of the application services' validators: they create the context of each call.</summary>
public abstract class ApplicationServiceValidator<THandler> where THandler : ErrorNotificationHandler
{
    protected readonly THandler notificationHandler;
    private readonly IValidationContextFactory validationContextFactory;

    protected ApplicationServiceValidator(THandler notificationHandler, IValidationContextFactory validationContextFactory)
    {
        this.notificationHandler = notificationHandler;
        this.validationContextFactory = validationContextFactory;
    }

    public IValidationContext CreateContext() => validationContextFactory.Create();
}
