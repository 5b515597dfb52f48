// Stand-in for the outside asset VLB that GlobalSpellEffectManager.cs names in a using line.
// Nothing in it is called, so the namespace is empty.
namespace VLB {
}
