/*
 * Draws camera video in an OpenGL WinForms control. Planar YUV frames arrive as MediaBuffers on a
 * queue passed to Run. They are uploaded as three luminance rectangle textures and turned into RGB
 * by a fragment shader, on a quad fitted to the control with its aspect ratio kept. A static
 * Application.Idle handler and the Paint event both render. Each pass outlines the control and a
 * pulsing bottom strip, then, when a channel is set, draws the newest frame or a fallback frame
 * read from disk. Run must precede any drawing, and Unload undoes it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Application = System.Windows.Forms.Application;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace VelriRex.DVR.Luxriot
{
    [ToolboxItem(true)]
    public class CameraViewPort : GLControl
    {
        /// <summary>
        /// Reads Y at the pixel coordinate and U, V at half of it, since the chroma planes are half
        /// size each way. It then rescales y, centres u and v on zero and mixes them into r, g, b.
        /// Rectangle samplers take pixel coordinates, not normalised ones.
        /// </summary>
        const string ProgramText =
            "\r\n" +
            "#version 120\r\n" +
            "uniform sampler2DRect Ytex;\r\n" +
            "uniform sampler2DRect Utex,Vtex;\r\n" +
            "\r\n" +
            "void main(void) {\r\n" +
            "    float nx,ny,r,g,b,y,u,v;\r\n" +
            "    vec4 txl,ux,vx;\r\n" +
            "    nx=gl_TexCoord[0].x;\r\n" +
            "    ny=gl_TexCoord[0].y;\r\n" +
            "    y=texture2DRect(Ytex,vec2(nx,ny)).r;\r\n" +
            "    u=texture2DRect(Utex,vec2(nx/2.0,ny/2.0)).r;\r\n" +
            "    v=texture2DRect(Vtex,vec2(nx/2.0,ny/2.0)).r;\r\n" +
            "\r\n" +
            "    y=1.1643*(y-0.0625);\r\n" +
            "    u=u-0.5;\r\n" +
            "    v=v-0.5;\r\n" +
            "\r\n" +
            "    r=y+1.5958*v;\r\n" +
            "    g=y-0.39173*u-0.81290*v;\r\n" +
            "    b=y+2.017*u;\r\n" +
            "\r\n" +
            "    gl_FragColor=vec4(r,g,b,1.0);\r\n" +
            "}\r\n";

        private ConcurrentQueue<MediaBuffer> mediaBuffers;
        /// <summary>
        /// Newest frame taken from the queue, redrawn while no newer one arrives; this class
        /// disposes it when it is replaced, on channel change and on Unload.
        /// </summary>
        private MediaBuffer lastBuffer;
        private static readonly List<CameraViewPort> cameraViewPorts;
        private uint channelId;

        int _program, _shader;
        private int _width, _height;


        byte[] _bY, _bU, _bV;

        /// <summary>
        /// Four corners filled in order by Add, which together with IEnumerable allows the
        /// collection-initializer syntax used below. Points throws until all four are set and
        /// returns a copy, so edits must go through SetPointAt. Rects here list corners top-left,
        /// top-right, bottom-right, bottom-left in a y-up space.
        /// </summary>
        private class Rect : System.Collections.IEnumerable
        {
            protected readonly Vector2d[] _points;
            protected int _cursor = 0;

            public Vector2d[] Points
            {
                get {
                    if (_cursor < 4) {
                        throw new Exception();
                    }

                    var copy = new Vector2d[4];
                    Array.Copy(_points, copy, 4);
                    return copy;
                }
            }

            public Rect()
            {
                _points = new Vector2d[4];
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return _points.GetEnumerator();
            }

            /// <summary>
            /// Edits one corner in place without moving the Add cursor, so it only makes sense on a
            /// rect that is already full.
            /// </summary>
            public void SetPointAt(int where, double w, double h)
            {
                if (where < 0 || where > 3) {
                    throw new Exception();
                }

                _points[where].X = w;
                _points[where].Y = h;
            }

            public void Assign(Rect r)
            {
                Array.Copy(r.Points, _points, 4);
                _cursor = 4;
            }

            public void Add(int w, int h)
            {
                if (_cursor >= 4) {
                    throw new Exception();
                }

                _points[_cursor] = new Vector2d(w, h);
                _cursor++;
            }

            public void Add(double w, double h)
            {
                if (_cursor >= 4) {
                    throw new Exception();
                }

                _points[_cursor] = new Vector2d(w, h);
                _cursor++;
            }
        }

        private class TextureRect : Rect
        {
            public int Width { get; }
            public int Height { get; }

            public TextureRect(int tw, int th, Rect r)
            {
                Width = tw;
                Height = th;
                this.Assign(r);
            }
        }

        /// <summary>
        /// Subscribes to Application.Idle once for the whole class. ToList takes a snapshot, so the
        /// list may change while rendering, and a failure in one viewport is logged with its
        /// channel without stopping the rest.
        /// </summary>
        static CameraViewPort()
        {
            cameraViewPorts = new List<CameraViewPort>();
            Application.Idle += (sender, e) => {
                var render = cameraViewPorts.Where(p => !p.IsDisposed && p.IsIdle).ToList();
                foreach (var vp in render) {
                    try {
                        vp.Render();
                    } catch (Exception err) {
                        LuxriotDVR.LogError(err, "CameraViewPort<.cctor>", (int)vp.channelId);
                    }
                }
            };
        }

        public CameraViewPort()
        {
        }

        /// <summary>
        /// Needs the GL context to exist. It registers for idle rendering, hooks Paint and Resize,
        /// and loads the fallback frame and builds the shader in Init. It then runs the resize
        /// handler so the viewport and projection match the current size.
        /// </summary>
        public void Run(ConcurrentQueue<MediaBuffer> mediaBuffers)
        {
            cameraViewPorts.Add(this);
            this.mediaBuffers = mediaBuffers;

            Paint += CameraViewPort_Paint;
            Resize += CameraViewPort_Resize;

            GL.Enable(EnableCap.DepthTest);
            Init();
            CameraViewPort_Resize(this, EventArgs.Empty);
        }

        private void CameraViewPort_Paint(object sender, PaintEventArgs e)
        {
            Render();
        }

        /// <summary>
        /// MakeCurrent comes first because the idle loop renders several controls, each with its
        /// own GL context.
        /// </summary>
        private void Render()
        {
            MakeCurrent();
            GL.Flush();
            DrawImpl();
            SwapBuffers();
        }

        private void DrawImpl()
        {
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.LoadIdentity();
            GL.UseProgram(0);
            GL.Disable(EnableCap.Texture2D);

            GL.Enable(EnableCap.Blend);
            GL.Enable(EnableCap.LineSmooth);
            GL.Color4(1d, 1d, 1d, 1d);

            var vportRect = RectForViewport();
            DrawLineLoop(vportRect);

            // For a 640×480 control the rect spans y=480 at points 0 and 1 down to y=0, so height
            // is 480 and subtr is 48. Points 0 and 1 then drop to y=48, so the next loop outlines
            // the bottom tenth of the control.
            var height = vportRect.Points[0].Y - vportRect.Points[3].Y;
            var subtr = height * 0.1;
            vportRect.SetPointAt(0, vportRect.Points[0].X, vportRect.Points[0].Y - (height - subtr));
            vportRect.SetPointAt(1, vportRect.Points[1].X, vportRect.Points[1].Y - (height - subtr));

            
            // |sin| of seconds since the epoch, in 0..1 with a period of π seconds; green follows
            // 1 minus it, so the strip swings between yellow and red.
            var timeFrac = Math.Abs(Math.Sin(UnixTimestamp_Milliseconds() / 1000.0));
            GL.Color4(1.0, 1.0 - timeFrac, 0.0, 1.0);

            DrawLineLoop(vportRect);


            if (channelId != 0) {
                // 1. Acquire textures
                var mb = MaybeDeque();
                // mb is the newest frame, the kept one, or null before any arrives, in which case
                // the fallback frame is uploaded. The program must be in use before
                // ConfigureTexture sets its sampler uniforms.
                GL.UseProgram(_program);
                ConfigureTexture(mb, false);
                
                // 2. Calculate "fit in current viewport"
                var vport = RectForViewport();

                var texRect = FitIntoRectWithAspect(_width, _height, vport);

                // 3. Draw texture onto quad.
                DrawTextureQuad(new TextureRect(_width, _height, texRect));
            }
        }

        /// <summary>
        /// Scales a unit square to the control size in pixel units; for 640×480 this gives (0,480),
        /// (640,480), (640,0), (0,0), matching the y-up projection from ConfigureOrtho, where one
        /// unit is one pixel.
        /// </summary>
        private Rect RectForViewport()
        {
            var unitRect = new Rect {
                {0, 1},
                {1, 1},
                {1, 0},
                {0, 0}
            };

            return new Rect {
                {Width*unitRect.Points[0].X, Height*unitRect.Points[0].Y},
                {Width*unitRect.Points[1].X, Height*unitRect.Points[1].Y},
                {Width*unitRect.Points[2].X, Height*unitRect.Points[2].Y},
                {Width*unitRect.Points[3].X, Height*unitRect.Points[3].Y}
            };
        }

        private void DrawLineLoop(Rect r)
        {
            GL.Begin(PrimitiveType.LineLoop);
            foreach (var p in r.Points) {
                GL.Vertex2(p.X, p.Y);
            }

            GL.End();
        }

        private void CameraViewPort_Resize(object sender, EventArgs e)
        {
            GL.Viewport(0, 0, Width, Height);
            ConfigureOrtho(Width, Height);
        }

        /// <summary>
        /// Reads a raw frame file from the Luxriot folder under the application directory and
        /// splits it as 768×576: Y, then V, then U, each chroma plane a quarter of the Y size. Only
        /// a fragment shader is linked, so fixed-function vertex processing supplies
        /// gl_TexCoord[0].
        /// </summary>
        private void Init()
        {
            var test = File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + "\\Luxriot\\frame.yuv");
            var width = 768;
            var height = 576;

            _bY = test.Take(width*height).ToArray();
            _bV = test.Skip(width*height).Take(width*height/4).ToArray();
            _bU = test.Skip(width*height + width*height/4).Take(width*height/4).ToArray();

            _program = GL.CreateProgram();
            _shader = GL.CreateShader(ShaderType.FragmentShader);
            GL.ShaderSource(_shader, ProgramText);
            GL.CompileShader(_shader);
            var test_error = GL.GetShaderInfoLog(_shader);
            GL.AttachShader(_program, _shader);
            GL.LinkProgram(_program);
            var test_error_prog = GL.GetProgramInfoLog(_program);
            GL.UseProgram(_program);
        }

        /// <summary>
        /// Dropping the reference stops a frame from the previous channel being redrawn. That
        /// buffer is disposed here.
        /// </summary>
        public void SetChannelId(uint channelId)
        {
            lastBuffer?.AllowDispose();
            lastBuffer?.Dispose();
            lastBuffer = null;
            this.channelId = channelId;
        }

        /// <summary>
        /// Uploads the three planes of one frame and points each sampler at its unit: V on 1, U on
        /// 2, Y on 0, ending with unit 0 active. A real frame uses texture names 1 to 3, the
        /// fallback frame 4 to 6. The size stays 768×576 unless mb reports its own, and DrawImpl
        /// uses the resulting _width and _height for the fit.
        /// </summary>
        private void ConfigureTexture(MediaBuffer mb, bool old = false)
        {
            _width = 768;
            _height = 576;
            mb?.GetBufferDimensions(out _width, out _height);

            // Buffer layout is Y at offset 0 with width×height bytes, then V, then U, a quarter of
            // that each; for 768×576, V starts at 442368 and U at 552960.
            uint vOffset = (uint)(_width * _height);
            uint uOffset = (uint)(vOffset + _width * _height / 4);

            GL.Enable(EnableCap.Texture2D);
            GL.ActiveTexture(TextureUnit.Texture1);
            GL.Uniform1(GL.GetUniformLocation(_program, "Vtex"), 1);
            int texOffsetV = mb == null ? 4 : 1;
            GL.BindTexture(TextureTarget.TextureRectangle, texOffsetV);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMagFilter, (int)TextureMinFilter.Linear);

            if (mb != null) {
                GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width / 2, _height / 2, 0, PixelFormat.Luminance, PixelType.UnsignedByte, mb.GetDataPtr(vOffset));
            } else {
                InvokeBuffer(_bV, (p, len) => {
                    GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width / 2, _height / 2, 0,
                        PixelFormat.Luminance, PixelType.UnsignedByte, p);
                });
            }
            GL.GenerateMipmap(GenerateMipmapTarget.Texture2D);

            GL.ActiveTexture(TextureUnit.Texture2);
            GL.Uniform1(GL.GetUniformLocation(_program, "Utex"), 2);
            int texOffsetU = mb == null ? 5 : 2;
            GL.BindTexture(TextureTarget.TextureRectangle, texOffsetU);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMagFilter, (int)TextureMinFilter.Linear);
            if (mb != null) {
                GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width / 2, _height / 2, 0, PixelFormat.Luminance, PixelType.UnsignedByte, mb.GetDataPtr(uOffset));
            } else {
                InvokeBuffer(_bU, (p, len) => {
                    GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width / 2, _height / 2, 0,
                        PixelFormat.Luminance, PixelType.UnsignedByte, p);
                });
            }
            GL.GenerateMipmap(GenerateMipmapTarget.Texture2D);

            GL.ActiveTexture(TextureUnit.Texture0);
            GL.Uniform1(GL.GetUniformLocation(_program, "Ytex"), 0);
            int texOffsetY = mb == null ? 6 : 3;
            GL.BindTexture(TextureTarget.TextureRectangle, texOffsetY);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.TextureRectangle, TextureParameterName.TextureMagFilter, (int)TextureMinFilter.Linear);
            if (mb != null) {
                GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width, _height, 0, PixelFormat.Luminance, PixelType.UnsignedByte,
                    mb.GetDataPtr(0));
            } else {
                InvokeBuffer(_bY, (p, len) => {
                    GL.TexImage2D(TextureTarget.TextureRectangle, 0, PixelInternalFormat.Luminance, _width, _height, 0,
                        PixelFormat.Luminance, PixelType.UnsignedByte, p);
                });
            }
            GL.GenerateMipmap(GenerateMipmapTarget.Texture2D);
        }

        /// <summary>
        /// Pins the array so the garbage collector cannot move it while GL reads through the raw
        /// pointer, then unpins it after the handler returns.
        /// </summary>
        private static void InvokeBuffer(byte[] buffer, Action<IntPtr, uint> handler) 
        {
            GCHandle pinnedArray = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr pointer = pinnedArray.AddrOfPinnedObject();
            handler(pointer, (uint)buffer.Length);
            pinnedArray.Free();
        }


        private void ConfigureOrtho(int width, int height)
        {
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(0, width, 0, height, -1, 1);
            GL.Viewport(0, 0, Width, Height);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            GL.ClearColor(OpenTK.Graphics.Color4.Black);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CameraViewPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Name = "CameraViewPort";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Drains the queue, keeping only its newest entry. Each kept buffer that gets replaced is
        /// released with AllowDispose and disposed, unless the same buffer arrives again. With an
        /// empty queue the previous frame is returned again, or null before the first.
        /// </summary>
        private MediaBuffer MaybeDeque()
        {
            while (!this.mediaBuffers.IsEmpty) {
                MediaBuffer nextMb = null;
                mediaBuffers.TryDequeue(out nextMb);
                if (this.lastBuffer != nextMb) {
                    this.lastBuffer?.AllowDispose();
                    this.lastBuffer?.Dispose();
                    this.lastBuffer = nextMb;
                }
            }

            return this.lastBuffer;
        }

        private static long UnixTimestamp_Milliseconds()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// Texture coordinate (0,0), the first uploaded row, lands on corner 0, the top-left on
        /// screen, so the image is upright. Coordinates run to the pixel size because rectangle
        /// textures are not normalised.
        /// </summary>
        private static void DrawTextureQuad(TextureRect tr)
        {
            var points = tr.Points;
            var tw = tr.Width;
            var th = tr.Height;
            GL.Begin(PrimitiveType.Quads);
            GL.TexCoord2(0, 0);
            GL.Vertex2(points[0].X, points[0].Y);
            GL.TexCoord2(tw, 0);
            GL.Vertex2(points[1].X, points[1].Y);
            GL.TexCoord2(tw, th);
            GL.Vertex2(points[2].X, points[2].Y);
            GL.TexCoord2(0, th);
            GL.Vertex2(points[3].X, points[3].Y);
            GL.End();
        }

        /* Maximise fit while preserving aspect ratio */
        private static Rect FitIntoRectWithAspect(int tex_w, int tex_h, Rect dst)
        {
            // Scales the texture so one side fills dst and the other fits, centred on the free
            // axis. Example: 768×576 into 1000×500 exceeds in height, and 0.768 is not above
            // 1.152, so fitWidth is false and c is 1.152. The size becomes about 666.7×500, with
            // x_off about 166.7.
            var dst_w = (dst.Points[1].X - dst.Points[0].X);
            var dst_h = (dst.Points[0].Y - dst.Points[3].Y);

            // If the texture exceeds dst on any side, the axis with the larger shrink ratio
            // decides; otherwise the one with the smaller growth ratio decides. A zero-size dst
            // yields infinity or NaN here, not an exception.
            var fitWidth = (tex_w > dst_w || tex_h > dst_h) ? (tex_w / dst_w > tex_h / dst_h) : (dst_w / tex_w < dst_h / tex_h);
            var c = fitWidth ? tex_w / dst_w : tex_h / dst_h;

            var new_w = tex_w / c;
            var new_h = tex_h / c;

            var x_off = fitWidth ? 0 : (dst_w - new_w) / 2.0;
            var y_off = fitWidth ? (dst_h - new_h) / 2.0 : 0;


            // Corners keep the order of dst and are offset from its top-left corner, with y
            // decreasing downward.
            return new Rect {
                { dst.Points[0].X + Math.Abs(x_off), dst.Points[0].Y - Math.Abs(y_off) },
                { dst.Points[0].X + Math.Abs(x_off) + new_w, dst.Points[0].Y - Math.Abs(y_off) },
                { dst.Points[0].X + Math.Abs(x_off) + new_w, dst.Points[0].Y - Math.Abs(y_off) - new_h },
                { dst.Points[0].X + Math.Abs(x_off), dst.Points[0].Y - Math.Abs(y_off) - new_h },
            };
        }

        /// <summary>
        /// GL returns rows bottom first, so the bitmap is flipped vertically after reading. The
        /// default GL pack alignment of 4 bytes matches the 4-byte row padding of 24-bit GDI+
        /// bitmaps.
        /// </summary>
        public Bitmap GrabScreenshot()
        {
            Bitmap bmp = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            BitmapData data = bmp.LockBits(this.ClientRectangle, ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            GL.ReadPixels(0, 0, this.ClientSize.Width, this.ClientSize.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, data.Scan0);
            bmp.UnlockBits(data);
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            return bmp;
        }

        /// <summary>
        /// Leaves the idle list before disposing so the idle handler stops picking this control,
        /// then disposes the kept frame and every buffer in the queue at that moment.
        /// </summary>
        public void Unload()
        {
            cameraViewPorts.Remove(this);
            lastBuffer?.Dispose();
            mediaBuffers?.ToList().ForEach(b => b.Dispose());

            base.Dispose(true);
        }
    }
}
