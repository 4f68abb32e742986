/*
 * Holds two rotation angles that turn in opposite directions at their own speeds, plus a shared
 * time value for rotations driven by a sine wave.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    class SpinningObbenexBall : GameObject
    {
        public float RotationA;
        public float SpeedA;
        public float RotationB;
        public float SpeedB;
        public float RotationTimeForSin;

        public void GetRotation(Random Rnd, ref float RotationStart, ref float RotationSpeed)
        {
            // Next excludes its upper bound, so the start falls between 0 and 2.54 and the speed
            // between 0.20 and 0.49.
            RotationStart = Rnd.Next(0, 255) / 100f;
            RotationSpeed = Rnd.Next(20, 50) / 100f;
        }
        public void UpdateObbenexBallSpin(float DeltaTime)
        {
            RotationA += SpeedA * DeltaTime;
            RotationB -= SpeedB * DeltaTime;
        }
        public void UpdateSinRotation(float DeltaTime, float Speed, ref float Rotation)
        {
            // Each call moves this one shared time forward, so several calls in a frame advance it
            // several times.
            RotationTimeForSin += DeltaTime;
            Rotation = MathStuff.OscillateWithSin(RotationTimeForSin, Speed);
        }
    }
}
