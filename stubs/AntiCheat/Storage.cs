// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Storage namespace: src imports it but uses none of its types.
namespace CodeStage.AntiCheat.Storage
{
    internal static class NamespacePlaceholder
    {
    }
}
