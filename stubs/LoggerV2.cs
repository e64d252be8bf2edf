// Stand-in for the outside logging library com.hp.hpl.loggerv2. The mapper interfaces import
// its namespace but use nothing from it; a namespace with no type is not visible from another
// assembly, so it holds this one internal placeholder.
namespace com.hp.hpl.loggerv2
{
    /// <summary>
    /// Placeholder that makes the namespace exist; it has no members.
    /// </summary>
    internal class LoggerV2Placeholder
    {
    }
}
