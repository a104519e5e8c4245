/*
 * Immutable success-or-failure value for operations that return nothing. Every instance is built
 * through one private constructor: Ok and Fail create it, and each With method copies all fields
 * and replaces one. Try and TryAsync turn a thrown exception into a failed result. Combine reduces
 * several results to the first failure. To moves a result into the generic Result<T> by attaching
 * a value on success or copying the failure details.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace scenter2.Foundation
{
    public sealed class Result
    {
        public bool Succeeded { get; }                 // true = siker, false = hiba
        public string? Error { get; }                   // emberi hibaüzenet
        public string? Code { get; }                   // opcionális machine-readable kód (pl. NOT_FOUND)
        public string? Hint { get; }                   // opcionális javaslat (pl. "Ellenőrizd a kábelt")
        public Exception? Exception { get; }           // ha van belső kivétel, tárold
        public IReadOnlyDictionary<string, object?>? Meta { get; } // tetszőleges metaadatok (pl. {"elapsedMs":123})

        /// <summary>
        /// Only Ok, Fail and the With copies reach this, and all properties are get-only, so an
        /// instance never changes after it is built.
        /// </summary>
        private Result(
            bool succeeded,
            string? error = null,
            string? code = null,
            string? hint = null,
            Exception? exception = null,
            IReadOnlyDictionary<string, object?>? meta = null)
        {
            Succeeded = succeeded;
            Error = error;
            Code = code;
            Hint = hint;
            Exception = exception;
            Meta = meta;
        }

        // === Létrehozó metódusok ===
        public static Result Ok(IReadOnlyDictionary<string, object?>? meta = null)
            => new(true, meta: meta);

        /// <summary>
        /// Error is not checked for null or empty; whatever is passed becomes Error and appears in
        /// ToString.
        /// </summary>
        public static Result Fail(
            string error,
            string? code = null,
            string? hint = null,
            Exception? exception = null,
            IReadOnlyDictionary<string, object?>? meta = null)
            => new(false, error, code, hint, exception, meta);


        // === Író segítők (fluent „with” szerű) ===
        public Result WithCode(string code) => new(Succeeded, Error, code, Hint, Exception, Meta);
        /// <summary>
        /// Each With returns a new instance and leaves this one unchanged, so calls chain, e.g.
        /// Fail("x").WithCode("C").WithHint("h").
        /// </summary>
        public Result WithHint(string hint) => new(Succeeded, Error, Code, hint, Exception, Meta);
        public Result WithMeta(IReadOnlyDictionary<string, object?>? meta) => new(Succeeded, Error, Code, Hint, Exception, meta);
        public Result WithException(Exception ex) => new(Succeeded, Error, Code, Hint, ex, Meta);

        // === Szemantikus parity a IsSuccess/IsFailure mintához ===
        public bool IsSuccess => Succeeded;
        public bool IsFailure => !Succeeded;

        /// <summary>
        /// A failure prints as e.g. "Fail: Timeout (TIMEOUT)"; with no code the parentheses are
        /// empty.
        /// </summary>
        public override string ToString()
            => Succeeded ? "Ok" : $"Fail: {Error} ({Code})";

        public static Result Try(Action action, Func<Exception, string>? toMessage = null, string? code = null, string? hint = null)
        {
            try
            {
                action();
                return Ok();
            }
            catch (OperationCanceledException)
            {
                // A cancelled action counts as success: the caller gets Ok with no error or
                // exception attached.
                return Ok();
            }
            catch (Exception ex)
            {
                // The optional formatter replaces the exception's own message, but the exception
                // itself is still stored on the result.
                var message = toMessage?.Invoke(ex) ?? ex.Message;
                return Fail(message, code, hint, exception: ex);
            }
        }

        public static async Task<Result> TryAsync(
            Func<Task> action,
            Func<Exception, string>? toMessage = null,
            string? code = null,
            string? hint = null)
        {
            try
            {
                await action();
                return Ok();
            }
            catch (OperationCanceledException)
            {
                // As in Try, cancellation while awaiting is reported as Ok.
                return Ok();
            }
            catch (Exception ex)
            {
                var message = toMessage?.Invoke(ex) ?? ex.Message;
                return Fail(message, code, hint, exception: ex);
            }
        }

        // Kombinálás: adjunk vissza első hibát (ha bármelyik hiba)
        public static Result Combine(params Result[] results)
        {
            // The first failure is returned as the same instance and later ones are not inspected;
            // an empty argument list yields Ok.
            foreach (var r in results)
                if (r.IsFailure) return r;
            return Ok();
        }

        public Result<T> To<T>(T value)
        {
            // Meta is not carried over, and a null Error becomes "Unknown error" because the
            // generic Fail takes a non-null message.
            if (!Succeeded)
                return Result<T>.Fail(Error ?? "Unknown error", Code, Hint, Exception);
            return Result<T>.Ok(value);
        }

    }
}
