/* Stand-in for Windows' winmm.dll (mciSendStringA) as 038's SoundManip drives it: open new type waveaudio alias X,
   set X ..., record, pause, resume, stop, save X "file", close. There is no sound device: save writes a PCM WAV of
   silence in the format `set` gave, as long as the recording ran (wall-clock time less pauses). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

static char alias[64];
static int bits = 8, channels = 1, rate = 11025, align = 1, recording, paused;
static double start, done;

static double now(void) { struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return t.tv_sec + t.tv_nsec / 1e9; }

static void put(FILE *f, unsigned v, int n) { while (n--) { fputc(v & 255, f); v >>= 8; } }

static int save(const char *path)
{
    double secs = done + (recording && !paused ? now() - start : 0);
    unsigned len = (unsigned)(secs * rate) * align, i;
    FILE *f = fopen(path, "wb");
    if (!f) return 286; /* MCIERR_FILE_NOT_SAVED */
    fwrite("RIFF", 1, 4, f); put(f, 36 + len, 4); fwrite("WAVEfmt ", 1, 8, f);
    put(f, 16, 4); put(f, 1, 2); put(f, channels, 2); put(f, rate, 4); put(f, rate * align, 4); put(f, align, 2); put(f, bits, 2);
    fwrite("data", 1, 4, f); put(f, len, 4);
    for (i = 0; i < len; i++) fputc(bits == 8 ? 128 : 0, f);
    return fclose(f) ? 286 : 0;
}

int mciSendStringA(const char *cmd, char *ret, int retLen, int hwnd)
{
    char buf[1024], *tok[32], *p = buf;
    int n = 0, i;
    strncpy(buf, cmd ? cmd : "", sizeof buf - 1);
    buf[sizeof buf - 1] = 0;
    while (n < 32) {
        while (*p == ' ') p++;
        if (!*p) break;
        if (*p == '"') { tok[n++] = ++p; p = strchr(p, '"'); } else { tok[n++] = p; p = strchr(p, ' '); }
        if (!p) break;
        *p++ = 0;
    }
    if (n < 2) return 261; /* MCIERR_UNRECOGNIZED_COMMAND */
    if (!strcasecmp(tok[0], "open")) {
        for (i = 2; i + 1 < n; i++) if (!strcasecmp(tok[i], "alias")) snprintf(alias, sizeof alias, "%s", tok[i + 1]);
        recording = paused = 0; done = 0;
        return 0;
    }
    if (strcasecmp(tok[1], alias)) return 263; /* MCIERR_INVALID_DEVICE_NAME */
    if (!strcasecmp(tok[0], "set")) {
        for (i = 2; i + 1 < n; i++) {
            if (!strcasecmp(tok[i], "bitspersample")) bits = atoi(tok[i + 1]);
            else if (!strcasecmp(tok[i], "channels")) channels = atoi(tok[i + 1]);
            else if (!strcasecmp(tok[i], "samplespersec")) rate = atoi(tok[i + 1]);
            else if (!strcasecmp(tok[i], "alignment")) align = atoi(tok[i + 1]);
        }
    } else if (!strcasecmp(tok[0], "record")) { recording = 1; paused = 0; start = now(); }
    else if (!strcasecmp(tok[0], "pause") || !strcasecmp(tok[0], "stop")) { if (recording && !paused) done += now() - start; paused = 1; }
    else if (!strcasecmp(tok[0], "resume")) { if (recording && paused) start = now(); paused = 0; }
    else if (!strcasecmp(tok[0], "save")) return n > 2 ? save(tok[2]) : 261;
    else if (!strcasecmp(tok[0], "close")) { alias[0] = 0; recording = 0; }
    else return 261;
    return 0;
}
