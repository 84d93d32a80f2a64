/*
 * Empty UI hook that the mod calls once the SDK has initialized.
 */
namespace Cross2Ponmi
{
    public class Cross2PomniUi
    {
        public static void Create()
        {
        }
    }
    
}
