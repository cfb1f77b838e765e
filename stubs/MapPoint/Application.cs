// SCAFFOLD: placeholder, replaced by the stand-in.
namespace MapPoint
{
    public class Application
    {
    }
}
