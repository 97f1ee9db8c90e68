// The namespace that the auto-updated solutions in ExtendedSolutions import; it holds no class of its own.
namespace ClipsBusiness {
}
