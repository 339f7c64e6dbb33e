/*
 * Stand-in for the vendor's preview renderer PreviewFunc-x64.dll (CommonFunc.DataToBmp), which
 * is not rebuilt: it reads the RIP header of the print file and writes a blank 24-bit BMP as
 * wide and high as the header says. Gives 0 on success, non-zero when it cannot.
 */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

static void unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] != 0 && i < size - 1; i++)
    {
        out[i] = path[i] == '\\' ? '/' : path[i];
    }
    out[i] = 0;
}

static void put32(unsigned char *p, uint32_t v)
{
    p[0] = v & 0xFF;
    p[1] = (v >> 8) & 0xFF;
    p[2] = (v >> 16) & 0xFF;
    p[3] = v >> 24;
}

int DataToBmp(const char *from, const char *to)
{
    char path[4096];
    int32_t header[12];
    unsigned char bmp[54];
    unsigned char row[4 * 65536];
    int32_t width;
    int32_t height;
    uint32_t stride;
    FILE *f;
    int y;

    unix_path(from, path, sizeof path);
    f = fopen(path, "rb");
    if (f == NULL)
    {
        return 1;
    }
    if (fread(header, sizeof header, 1, f) != 1)
    {
        fclose(f);
        return 2;
    }
    fclose(f);
    /* RIPHEADER: Singature, XDPI, YDPI, BytesPerLine, Height, Width, ... */
    height = header[4];
    width = header[5];
    if (width <= 0 || height <= 0 || width > 65536)
    {
        return 3;
    }
    stride = ((uint32_t)width * 3 + 3) & ~3u;

    memset(bmp, 0, sizeof bmp);
    bmp[0] = 'B';
    bmp[1] = 'M';
    put32(bmp + 2, 54 + stride * (uint32_t)height);
    put32(bmp + 10, 54);
    put32(bmp + 14, 40);
    put32(bmp + 18, (uint32_t)width);
    put32(bmp + 22, (uint32_t)height);
    bmp[26] = 1;
    bmp[28] = 24;
    put32(bmp + 34, stride * (uint32_t)height);

    unix_path(to, path, sizeof path);
    f = fopen(path, "wb");
    if (f == NULL)
    {
        return 4;
    }
    fwrite(bmp, sizeof bmp, 1, f);
    memset(row, 0xFF, stride);
    for (y = 0; y < height; y++)
    {
        fwrite(row, stride, 1, f);
    }
    return fclose(f) == 0 ? 0 : 5;
}
