using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace nightofthefred
{
    /// <summary>
    /// Looks at Pos: the world is moved so Pos is at the origin, turned by Rotation, scaled by
    /// Zoom and then centred on the viewport.
    /// </summary>
    class Camera
    {
        public float Zoom = 1;
        public Vector2 Pos;
        public float Rotation;

        public Matrix get_transformation(GraphicsDevice graphicsDevice)
        {
            Viewport viewport = graphicsDevice.Viewport;
            return Matrix.CreateTranslation(-Pos.X, -Pos.Y, 0) *
                Matrix.CreateRotationZ(Rotation) *
                Matrix.CreateScale(Zoom, Zoom, 1) *
                Matrix.CreateTranslation(viewport.Width * 0.5f, viewport.Height * 0.5f, 0);
        }
    }
}
