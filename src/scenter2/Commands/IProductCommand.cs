namespace scenter2.Commands;

/// <summary>
/// One AT command (or short exchange) against a product, with a typed result.
/// </summary>
public interface IProductCommand<T>
{
    Task<T> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default);
}
