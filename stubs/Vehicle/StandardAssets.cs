// Stand-in for Unity Standard Assets' Vehicles.Car and CrossPlatformInput namespaces: src imports them but uses none of their types.
namespace UnityStandardAssets.Vehicles.Car
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    internal static class NamespacePlaceholder
    {
    }
}
