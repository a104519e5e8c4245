/*
 * Sends the three characters +++ as raw UTF-8 through controller.Scm.SendTransparentAsync; true
 * means the send didn't throw, not that the device replied.
 */
using System.Windows;
using System.Text;
using scenter2.Commands;

namespace scenter2.Commands
{
    class TransparentModeExitCommand : IProductCommand<bool>
    {
        public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
        {
            try
            {
                await controller.Scm.SendTransparentAsync(Encoding.UTF8.GetBytes("+++"));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
