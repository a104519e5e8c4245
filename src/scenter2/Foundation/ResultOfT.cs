/*
 * Generic counterpart of Result that also carries a Value. Ok and Fail build instances through one
 * private constructor, and the With methods copy all fields and swap one. Map, MapAsync, Bind and
 * BindAsync run further steps only on success; a failure passes through with its error, code, hint
 * and exception. Try and TryAsync wrap throwing code and turn exceptions, including cancellation,
 * into failed results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace scenter2.Foundation;

public sealed class Result<T>
{
    // Properties
    public bool Succeeded { get; }
    /// <summary>
    /// Holds default(T) on a failed result, because Fail passes default to the constructor.
    /// </summary>
    public T? Value { get; }                       // only valid if Succeeded
    public string? Error { get; }                  // only valid if !Succeeded
    public string? Code { get; }                   // optional machine code
    public string? Hint { get; }                   // optional human hint
    public Exception? Exception { get; }           // optional captured exception
    public IReadOnlyDictionary<string, object?>? Meta { get; } // optional metadata

    // Private ctor
    private Result(bool succeeded, T? value = default, string? error = null,
                   string? code = null, string? hint = null,
                   Exception? exception = null, IReadOnlyDictionary<string, object?>? meta = null)
    {
        Succeeded = succeeded;
        Value = value;
        Error = error;
        Code = code;
        Hint = hint;
        Exception = exception;
        Meta = meta;
    }

    // Factories
    public static Result<T> Ok(T value, IReadOnlyDictionary<string, object?>? meta = null)
        => new Result<T>(true,  value,  null,  null, null, null, meta);

    public static Result<T> Fail(string error, string? code = null, string? hint = null,
                                 Exception? exception = null, IReadOnlyDictionary<string, object?>? meta = null)
        => new Result<T>(false, default, error, code, hint, exception, meta);

    // Small helpers to enrich failures
    public Result<T> WithCode(string? code) => new(Succeeded, Value, Error, code, Hint, Exception, Meta);
    public Result<T> WithHint(string? hint) => new(Succeeded, Value, Error, Code, hint, Exception, Meta);
    public Result<T> WithMeta(IReadOnlyDictionary<string, object?>? meta) => new(Succeeded, Value, Error, Code, Hint, Exception, meta);
    public Result<T> WithException(Exception ex) => new(Succeeded, Value, Error, Code, Hint, ex, Meta);

    // Conveniences
    public bool IsSuccess => Succeeded;
    public bool IsFailure => !Succeeded;

    /// <summary>
    /// Enables var (ok, value, error) = result; Code, Hint, Exception and Meta are not part of the
    /// tuple.
    /// </summary>
    public void Deconstruct(out bool ok, out T? value, out string? error)
    {
        ok = Succeeded;
        value = Value;
        error = Error;
    }

    /// <summary>
    /// Uses the short type name, e.g. "Fail&lt;Int32&gt;: Not found (NOT_FOUND)" for
    /// Result&lt;int&gt;.
    /// </summary>
    public override string ToString()
        => Succeeded ? $"Ok<{typeof(T).Name}>" : $"Fail<{typeof(T).Name}>: {Error} ({Code})";

    // ---- Functional bits ----
    public Result<U> Map<U>(Func<T, U> map)
        => Succeeded ? Result<U>.Ok(map(Value!)).WithCode(Code).WithHint(Hint)
                     : Result<U>.Fail(Error ?? "Unknown error", Code, Hint, Exception);

    /// <summary>
    /// As in Map, success keeps Code and Hint but drops Meta and Exception, and failure keeps
    /// Error, Code, Hint and Exception but drops Meta. An exception thrown by map is not caught and
    /// reaches the caller.
    /// </summary>
    public async Task<Result<U>> MapAsync<U>(Func<T, Task<U>> map)
        => Succeeded ? Result<U>.Ok(await map(Value!)).WithCode(Code).WithHint(Hint)
                     : Result<U>.Fail(Error ?? "Unknown error", Code, Hint, Exception);

    /// <summary>
    /// Unlike Map, bind's result is returned as is, so its own Code, Hint and Meta replace those of
    /// this result; a null Error on failure becomes "Unknown error".
    /// </summary>
    public Result<U> Bind<U>(Func<T, Result<U>> bind)
        => Succeeded ? bind(Value!) : Result<U>.Fail(Error ?? "Unknown error", Code, Hint, Exception);

    /// <summary>
    /// Returns bind's task without awaiting it, so an exception that bind throws synchronously
    /// leaves this call directly instead of ending up inside the returned task.
    /// </summary>
    public Task<Result<U>> BindAsync<U>(Func<T, Task<Result<U>>> bind)
        => Succeeded ? bind(Value!) : Task.FromResult(Result<U>.Fail(Error ?? "Unknown error", Code, Hint, Exception));

    // ---- Throwing adapters (bridge to legacy code) ----
    public static Result<T> Try(Func<T> func, Func<Exception, string>? toMessage = null,
                                string? code = null, string? hint = null)
    {
        try
        {
            return Result<T>.Ok(func());
        }
        catch (OperationCanceledException)
        {
            // Unlike the non-generic Result.Try, cancellation is a failure here, with the fixed
            // text "Operation cancelled" and no code, hint or exception, even when code or hint
            // were passed.
            return Result<T>.Fail("Operation cancelled");
        }
        catch (Exception ex)
        {
            // Example: a FormatException with toMessage = e => "bad input" gives Error "bad
            // input", and the exception is kept in Exception.
            var msg = toMessage?.Invoke(ex) ?? ex.Message;
            return Result<T>.Fail(msg, code, hint, ex);
        }
    }

    public static async Task<Result<T>> TryAsync(Func<Task<T>> func, Func<Exception, string>? toMessage = null,
                                                 string? code = null, string? hint = null)
    {
        try
        {
            return Result<T>.Ok(await func());
        }
        catch (OperationCanceledException)
        {
            // Cancellation raised by the awaited task gives the same fixed failure as Try.
            return Result<T>.Fail("Operation cancelled");
        }
        catch (Exception ex)
        {
            return Result<T>.Fail(toMessage?.Invoke(ex) ?? ex.Message, code, hint, ex);
        }
    }
}
