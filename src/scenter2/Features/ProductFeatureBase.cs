/*
 * Base for product features: keeps the product view model, observable StatusText, IsBusy and
 * Error, and one cancellation source whose token every RunOperationAsync call passes to its work.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.ViewModels;

namespace scenter2.Features;

public abstract partial class ProductFeatureBase : ObservableObject, IProductFeature, IDisposable
{
    [ObservableProperty]
    private string statusText;

    [ObservableProperty]
    private bool isBusy;

    [ObservableProperty]
    private string? error;

    public ProductViewModel Product { get; }
    public CancellationToken Token => _ownCts.Token;

    private readonly CancellationTokenSource _ownCts = new();

    protected ProductFeatureBase(ProductViewModel product)
    {
        Product = product;
    }

    protected void SetStatus(string? text)
    {
        StatusText = text;
    }
    protected void ClearStatus() => SetStatus(null);

    protected async Task RunOperationAsync(
        Func<CancellationToken, Task> work,
        string? startingStatus = null,
        bool clearStatusOnFinish = true)
    {
        // Only one operation may run at a time; a call made while busy throws.
        if (IsBusy)
        {
            throw new InvalidOperationException("Operation already running.");
        }

        Error = null;
        IsBusy = true;
        
        if (!string.IsNullOrWhiteSpace(startingStatus))
        {
            SetStatus(startingStatus);
            // The short delay yields once the status is set, before the work starts.
            await Task.Delay(1);
        }
        
        // Cancellation ends the operation quietly and leaves Error null; any other exception's
        // message goes to Error instead of propagating.
        try
        {
            await work(Token);
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
        finally
        {
            IsBusy = false;
            if (clearStatusOnFinish)
            {
                ClearStatus();
            }
        }
    }

    /// <summary>
    /// The source is never replaced, so after Cancel every later operation receives an
    /// already-cancelled token.
    /// </summary>
    public virtual void Cancel() => _ownCts.Cancel();
    public virtual void Dispose() { }
}
