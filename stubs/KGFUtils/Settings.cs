// Stand-in for KGFUtils, a third-party plug-in DLL: the scripts name its namespace in a using and call
// nothing of it, so only the namespace is declared. Compiled with the scripts, where it is seen.
namespace KGFUtils.Settings {
}
