// Stand-in for Mono.Xml.SecurityParser, which Unity's runtime ships.
namespace Mono.Xml
{
    public class SecurityParser { }
}
