/*
 * Owns one player's InputMap and social manager and updates both each frame. It also holds static
 * flags recording whether a controller is in use.
 */
using ObtaTix.TVModeMessage;
using Microsoft.Xna.Framework;
using SEngine.Input;
using Spring.Comms;

namespace ObtaTix.Player_Dir
{
    class Obbenex_Player
    {
        public static bool IsUsingController;
        public static bool IsUsingControllerNextFrame;

        public InputMap inputmap;
        public SpringSocial.SocialManagerMain socialManager;

        public Obbenex_Player()
        {
            inputmap = new InputMap(PlayerIndex.One);
            socialManager = new SpringSocial.SocialManagerMain(true, SocialType.DEFAULT, false, "Obbenex");
        }

        public void UpdtePlayer(float DeltaTime)
        {
            // Only a true next-frame value is copied, so this step never sets IsUsingController
            // back to false.
            if (IsUsingControllerNextFrame)
                IsUsingController = IsUsingControllerNextFrame;

            inputmap.UpdateInputMap(DeltaTime);

            socialManager.UpdateSocialManager();
        }

    }
}
