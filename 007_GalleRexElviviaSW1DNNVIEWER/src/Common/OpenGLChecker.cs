/*
 * Probes OpenGL support by creating a 16×16 OpenTK GameWindow, making its context current and
 * reading the version string. Any exception, or an empty or null version, gives false; the using
 * block disposes the window on every path.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// OpenGLでグラフを描画できるかを調べる
    /// </summary>
    public static class OpenGLChecker
    {
        /// <summary>
        /// OpenGLのコンテキストを作成して使えるか
        /// </summary>
        public static bool IsGraphDrawableByOpenGL()
        {
            try
            {
                using (GameWindow window = new GameWindow(16, 16))
                {
                    window.MakeCurrent();
                    return !string.IsNullOrEmpty(GL.GetString(StringName.Version));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
