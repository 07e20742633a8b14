/* Stand-in for Windows' Gdi32.dll, built into libGdi32.so beside the exe: Mono loads it for
 * Form2's [DllImport("Gdi32.dll")]. Only CreateRoundRectRgn, which Form2_Load calls.
 * In libgdiplus an HRGN is its region object, so the rounded rectangle is made as a
 * libgdiplus region and that is returned; Region.FromHrgn clones it. */
typedef void GpPath;
typedef void GpRegion;

int GdipCreatePath(int fillMode, GpPath **path);
int GdipAddPathArc(GpPath *path, float x, float y, float width, float height, float startAngle, float sweepAngle);
int GdipClosePathFigure(GpPath *path);
int GdipCreateRegionPath(GpPath *path, GpRegion **region);
int GdipDeletePath(GpPath *path);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int ellipseWidth, int ellipseHeight)
{
    GpPath *path = 0;
    GpRegion *region = 0;
    float w = ellipseWidth, h = ellipseHeight;

    GdipCreatePath(0, &path);
    GdipAddPathArc(path, left, top, w, h, 180, 90);
    GdipAddPathArc(path, right - w, top, w, h, 270, 90);
    GdipAddPathArc(path, right - w, bottom - h, w, h, 0, 90);
    GdipAddPathArc(path, left, bottom - h, w, h, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}
