// Stand-in for the OpenGL renderer: draws nothing.
namespace Graphic { public class Wgl {} }
namespace OpenGl { public class Gl : Graphic.Wgl {} }
public struct HDC__ { public int unused; }
public struct HGLRC__ { public int unused; }
public struct GLUquadric { public int unused; }
