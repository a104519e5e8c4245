/*
 * Delegate that builds the MQTT connection right-block view model for a product.
 */
using scenter2.Services;

namespace scenter2.ViewModels
{
    public delegate RightBlockMqttConnectionViewModel RightBlockMqttFactory(ProductViewModel product);
}
