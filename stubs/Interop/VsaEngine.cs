// Stand-in for Microsoft.JScript.Vsa.VsaEngine, which Mono does not ship. GAdwords only creates
// one for its static Engine field, so the engine runs no script.
namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}
