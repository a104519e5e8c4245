/*
 * Holds the current error catalog for readers on any thread. The volatile field publishes each
 * Set, and because the field starts with an empty catalog and Set rejects null, Current never
 * returns null.
 */
using scenter2.Models.Errors;


namespace scenter2.Services
{
    public sealed class ErrorCatalogAccessor : IErrorCatalogAccessor
    {
        private volatile ErrorCatalog _current =
            new(title: "(empty)", generatedOn: System.DateTimeOffset.MinValue, all: new System.Collections.Generic.List<ErrorInfo>());

        public ErrorCatalog Current => _current;

        public void Set(ErrorCatalog catalog)
        {
            if (catalog is null) throw new System.ArgumentNullException(nameof(catalog));
            _current = catalog;
        }
    }
}
