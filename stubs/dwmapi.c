/* Stand-in for dwmapi.dll, the Windows desktop compositor, which this machine lacks.
   It reports composition on; extending the frame succeeds and changes nothing. */

typedef struct { int left, right, top, bottom; } margins;

int DwmIsCompositionEnabled(int *enabled)
{
    *enabled = 1;
    return 0;
}

int DwmExtendFrameIntoClientArea(void *window, const margins *inset)
{
    (void)window;
    (void)inset;
    return 0;
}
