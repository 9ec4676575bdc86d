// Namespaces that the scripts import and take nothing from yet; they exist so those usings compile.
namespace BJFramework
{
}

namespace BJAnalysis
{
}
