/*
 * Shared user-facing message texts; as consts, their values are copied into each referencing
 * assembly when it builds.
 */
using System.Runtime.CompilerServices;

namespace Dispatch.Static
{
    public static class Constants
    {
        public const string CONNECTIONFAILUREMESSAGE = "Connection Failure. Connection to server timed out.";
        public const string SEELOG = "See log for details.";
    }
}
