// Stand-in for the XInput gamepad library: vibration is printed, no pad is driven.
using System;

namespace XInputDotNetPure {

    public enum PlayerIndex { One }

    public static class GamePad {

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor){
            Console.WriteLine("pad " + playerIndex + " vibration " + leftMotor + "/" + rightMotor);
        }
    }
}
