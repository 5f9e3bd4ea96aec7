// Stand-in for the maker's DDD framework (Priberex.DddInfrastructure): only the members the parts call.
namespace Priberex.DddInfrastructure.Validation;

public enum MessageSeverity
{
    Error,
    Warning,
    Info
}

/// <summary>A validation message: its code stays the same across cultures, its text is localised.</summary>
public class Message
{
    public Message(MessageSeverity severity, string source, string code, string text)
        : this(severity, source, code, text, new Dictionary<string, string>()) { }

    public Message(MessageSeverity severity, string source, string code, string text, Dictionary<string, string> metadata)
    {
        Severity = severity;
        Source = source;
        Code = code;
        Text = text;
        Metadata = metadata;
    }

    public MessageSeverity Severity { get; }
    public string Source { get; }
    public string Code { get; }
    public string Text { get; }
    public Dictionary<string, string> Metadata { get; }

    public override string ToString() => $"{Code}: {Text}";
}

/// <summary>Raised when a rule of the domain is broken; carries the messages that broke it.</summary>
public class DomainException : Exception
{
    public DomainException(IEnumerable<Message> messages)
        : base(string.Join(Environment.NewLine, messages.Select(m => m.ToString()))) => Messages = messages.ToList();

    public IReadOnlyList<Message> Messages { get; }
}

/// <summary>Collects the errors of one operation.</summary>
public interface IErrorNotificationContext : IDisposable
{
    void AddError(Message message);
    bool HasErrors();
}

/// <summary>
/// Collects errors; on <see cref="Dispose"/> it raises a <see cref="DomainException"/> when any was added,
/// unless it was made for the application services, whose callers read the messages instead.
/// </summary>
public sealed class ErrorNotificationContext : IErrorNotificationContext
{
    private readonly List<Message> messages = new();
    private readonly bool throwOnDispose;
    private readonly List<Message>? collector;

    public ErrorNotificationContext(bool throwOnDispose, List<Message>? collector = null)
    {
        this.throwOnDispose = throwOnDispose;
        this.collector = collector;
    }

    public IReadOnlyList<Message> Messages => messages;

    /// <summary>Records the message here and, when one was given, in the collector of the whole call.</summary>
    public void AddError(Message message)
    {
        messages.Add(message);
        collector?.Add(message);
    }

    public bool HasErrors() => messages.Any(m => m.Severity == MessageSeverity.Error);

    public void Dispose()
    {
        if (throwOnDispose && HasErrors())
            throw new DomainException(messages);
    }
}

/// <summary>Base of the classes that turn broken rules into messages.</summary>
public class ErrorNotificationHandler
{
    public IErrorNotificationContext CreateContext() => new ErrorNotificationContext(throwOnDispose: true);
}

/// <summary>Checks an aggregate before it is stored; a failure raises a <see cref="DomainException"/>.</summary>
public interface IAggregateRootValidator<in T>
{
    Task ValidateAsync(T aggregate);
}

public static class AssertionConcern
{
}
