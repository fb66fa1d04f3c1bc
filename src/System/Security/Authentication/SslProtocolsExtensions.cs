/*
 * Re-exposes framework TLS enum members as constants in two static classes, and declares two enums
 * and an interface with a single status-text method.
 */
using System.Security.Claims;

namespace System.Security.Authentication
{
    public static class SslProtocolsExtensions
    {
        /// <summary>
        /// Being const, the framework value is compiled into each caller rather than read at run
        /// time.
        /// </summary>
        public const System.Security.Authentication.SslProtocols Tls12 = System.Security.Authentication.SslProtocols.Tls12;
        public const System.Security.Authentication.SslProtocols Tls11 = System.Security.Authentication.SslProtocols.Tls11;
    }
}

namespace System.Net
{
    public static class SecurityProtocolTypeExtensions
    {
        public const System.Net.SecurityProtocolType Tls12 = System.Net.SecurityProtocolType.Tls12;
        public const System.Net.SecurityProtocolType Tls11 = System.Net.SecurityProtocolType.Tls11;
        public const System.Net.SecurityProtocolType SystemDefault = System.Net.SecurityProtocolType.SystemDefault;
    }
}

namespace GardeLin
{
    /// <summary>
    /// Values are explicit, so reordering members leaves their numbers unchanged.
    /// </summary>
    public enum ContentDisposition_enum
    {
        Attachment = 0,
        Inline = 1,
        NotSpecified = 30,
        Unknown = 40,
    }
    public enum AuthType
    {
        Plain = 0,
        APOP = 1,
        LOGIN = 2,
        CRAM_MD5 = 3,
        DIGEST_MD5 = 4,
    }
    /// <summary>
    /// Implementers receive replacement status text through the single method.
    /// </summary>
    public interface ISplashForm
    {
        void SetStatusInfo(string NewStatusInfo);
    }
}
