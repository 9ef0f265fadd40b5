using System;

// The native functions that VxScanApiTranslation uses and that its file does not declare: the
// OpenGL context calls (the OpenGL stand-in) and the texture projection primitive's type and size
// (the engine, stubs/Engine).
internal partial class VxScanApiTranslation
{
    internal unsafe static HDC__* wglGetCurrentDC()
    {
        return Graphic.Wgl.wglGetCurrentDC();
    }

    internal unsafe static HGLRC__* wglGetCurrentContext()
    {
        return Graphic.Wgl.wglGetCurrentContext();
    }

    internal unsafe static int wglMakeCurrent(HDC__* pDC, HGLRC__* pContext)
    {
        return Graphic.Wgl.wglMakeCurrent(pDC, pContext);
    }

    internal unsafe static TextureProjectionPrimitive.ProjectionType.Type aje(TextureProjectionPrimitive* e)
    {
        return VxLegacyApi.Module1.GetProjectionType(e);
    }

    internal unsafe static TextureProjectionPrimitive.TextureSize.Type ajf(TextureProjectionPrimitive* e)
    {
        return VxLegacyApi.Module1.GetPixelSize(e);
    }
}
