/* Stand-in for the Aisound TTS engine (aisound.dll): speaks through libespeak-ng, plays in real time to ALSA or, without a sound card, to nowhere. */
#define _GNU_SOURCE
#include <espeak-ng/speak_lib.h>
#include <pthread.h>
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

typedef void (*ai_callback)(int pm);
typedef struct item { char *text; struct item *next; } item;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static item *head, *tail;
static int started, paused, gen, sample_rate = 22050;    /* gen grows with each cancel */
static ai_callback callback;
static char voice[32] = "cmn+f3";
static int rate = espeakRATE_NORMAL, amp = 100, pitch = 50, range = 50, wordgap, device;

static short *pcm;
static size_t npcm, cappcm;
static int synth_gen;

/* ALSA, loaded when present; its open fails without a sound card and playback then only keeps time. */
static int (*pcm_open)(void **, const char *, int, int);
static int (*pcm_set_params)(void *, int, int, unsigned, unsigned, int, unsigned);
static long (*pcm_writei)(void *, const void *, unsigned long);
static int (*pcm_recover)(void *, int, int), (*pcm_drain)(void *), (*pcm_drop)(void *), (*pcm_close)(void *);

static void alsa_quiet(const char *file, int line, const char *fn, int err, const char *fmt, ...) { }

static void alsa_load(void)
{
    void *h = dlopen("libasound.so.2", RTLD_NOW);
    int (*set_err)(void *);
    if (!h)
        return;
    set_err = dlsym(h, "snd_lib_error_set_handler");
    pcm_set_params = dlsym(h, "snd_pcm_set_params");
    pcm_writei = dlsym(h, "snd_pcm_writei");
    pcm_recover = dlsym(h, "snd_pcm_recover");
    pcm_drain = dlsym(h, "snd_pcm_drain");
    pcm_drop = dlsym(h, "snd_pcm_drop");
    pcm_close = dlsym(h, "snd_pcm_close");
    if (set_err)
        set_err((void *)alsa_quiet);
    if (pcm_set_params && pcm_writei && pcm_recover && pcm_drain && pcm_drop && pcm_close)
        pcm_open = dlsym(h, "snd_pcm_open");
}

static int cancelled(int my)
{
    return __atomic_load_n(&gen, __ATOMIC_SEQ_CST) != my;
}

static int on_synth(short *wav, int n, espeak_EVENT *ev)
{
    if (wav && n > 0)
    {
        if (npcm + n > cappcm)
        {
            cappcm = (npcm + n) * 2;
            pcm = realloc(pcm, cappcm * sizeof(short));
        }
        memcpy(pcm + npcm, wav, n * sizeof(short));
        npcm += n;
    }
    return cancelled(synth_gen);
}

/* Plays pcm in 20 ms steps; returns 1 when it reached the end, 0 when cancelled. */
static int play(int my)
{
    void *h = NULL;
    size_t step = sample_rate / 50, pos;
    struct timespec t;
    if (pcm_open && pcm_open(&h, "default", 0, 0) == 0)
    {
        if (pcm_set_params(h, 2 /* S16_LE */, 3 /* RW interleaved */, 1, sample_rate, 1, 200000) != 0)
        {
            pcm_close(h);
            h = NULL;
        }
    }
    clock_gettime(CLOCK_MONOTONIC, &t);
    for (pos = 0; pos < npcm; pos += step)
    {
        size_t n = npcm - pos < step ? npcm - pos : step;
        pthread_mutex_lock(&mu);
        if (paused && !cancelled(my))
        {
            while (paused && !cancelled(my))
                pthread_cond_wait(&cv, &mu);
            clock_gettime(CLOCK_MONOTONIC, &t);
        }
        pthread_mutex_unlock(&mu);
        if (cancelled(my))
            break;
        if (h)
        {
            long r = pcm_writei(h, pcm + pos, n);
            if (r < 0)
                pcm_recover(h, (int)r, 1);
        }
        /* Real time also when the device takes the sound at once (ALSA's null device). */
        t.tv_nsec += (long)(n * 1000000000LL / sample_rate);
        if (t.tv_nsec >= 1000000000L)
        {
            t.tv_sec++;
            t.tv_nsec -= 1000000000L;
        }
        clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &t, NULL);
    }
    if (h)
    {
        if (cancelled(my))
            pcm_drop(h);
        else
            pcm_drain(h);
        pcm_close(h);
    }
    return !cancelled(my);
}

/* The callback runs on a thread of its own: a thread that has entered Mono is waited for at exit, so the worker never enters it. */
static void *call_back(void *arg)
{
    ai_callback cb;
    pthread_mutex_lock(&mu);
    cb = callback;
    pthread_mutex_unlock(&mu);
    if (cb)
        cb((int)(long)arg);
    return NULL;
}

static void *worker(void *arg)
{
    for (;;)
    {
        char v[32];
        int my, r, a, p, rg, wg, done;
        item *it;
        pthread_t th;
        pthread_mutex_lock(&mu);
        while (!head)
            pthread_cond_wait(&cv, &mu);
        it = head;
        head = it->next;
        if (!head)
            tail = NULL;
        my = gen;
        strcpy(v, voice);
        r = rate; a = amp; p = pitch; rg = range; wg = wordgap;
        pthread_mutex_unlock(&mu);

        espeak_SetVoiceByName(v);
        espeak_SetParameter(espeakRATE, r, 0);
        espeak_SetParameter(espeakVOLUME, a, 0);
        espeak_SetParameter(espeakPITCH, p, 0);
        espeak_SetParameter(espeakRANGE, rg, 0);
        espeak_SetParameter(espeakWORDGAP, wg, 0);
        npcm = 0;
        synth_gen = my;
        espeak_Synth(it->text, strlen(it->text) + 1, 0, POS_CHARACTER, 0, espeakCHARS_UTF8, NULL, NULL);
        free(it->text);
        free(it);
        done = !cancelled(my) && play(my);
        if (pthread_create(&th, NULL, call_back, (void *)(long)done) == 0)
            pthread_join(th, NULL);
    }
    return NULL;
}

void aisound_initialize(void)
{
    pthread_t th;
    pthread_mutex_lock(&mu);
    if (!started)
    {
        int hz = espeak_Initialize(AUDIO_OUTPUT_SYNCHRONOUS, 0, NULL, espeakINITIALIZE_DONT_EXIT);
        if (hz > 0)
            sample_rate = hz;
        espeak_SetSynthCallback(on_synth);
        alsa_load();
        pthread_create(&th, NULL, worker, NULL);
        pthread_detach(th);
        started = 1;
    }
    pthread_mutex_unlock(&mu);
}

int aisound_cancel(void)
{
    pthread_mutex_lock(&mu);
    while (head)
    {
        item *it = head;
        head = it->next;
        free(it->text);
        free(it);
    }
    tail = NULL;
    paused = 0;
    __atomic_add_fetch(&gen, 1, __ATOMIC_SEQ_CST);
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&mu);
    return 1;
}

void aisound_terminate(void)
{
    aisound_cancel();
}

/* Values of volume, pitch and speed come as -32768..32767, 0 being the engine's normal. */
int aisound_configure(const char *key, const char *value)
{
    int ok = 1, n = value ? atoi(value) : 0;
    if (!key || !value)
        return 0;
    pthread_mutex_lock(&mu);
    if (!strcasecmp(key, "voice"))
    {
        if (!strcasecmp(value, "XiaoYan"))
            strcpy(voice, "cmn+f3");
        else if (!strcasecmp(value, "XiaoFeng"))
            strcpy(voice, "cmn");
        else if (!strcasecmp(value, "XiaoMei"))
            strcpy(voice, "yue+f3");
        else
            ok = 0;
    }
    else if (!strcasecmp(key, "device") && n >= 0)
        device = n;                     /* one output here: the ALSA default */
    else if (!strcasecmp(key, "style") && n >= 0 && n <= 2)
    {
        wordgap = n == 0 ? 3 : 0;       /* 0 停顿: gaps between words */
        range = n == 2 ? 90 : 50;       /* 2 抑扬顿挫: wider intonation */
    }
    else if (!strcasecmp(key, "volume"))
        amp = (n + 32768) * 100 / 65535;
    else if (!strcasecmp(key, "pitch"))
        pitch = (n + 32768) * 100 / 65535;
    else if (!strcasecmp(key, "speed"))
        rate = n < 0 ? espeakRATE_NORMAL + n * 95 / 32768 : espeakRATE_NORMAL + n * 275 / 32767;
    else
        ok = 0;
    pthread_mutex_unlock(&mu);
    return ok;
}

/* The caller packs NUL-terminated UTF-8 bytes into its UTF-16 buffer. */
int aisound_speak(const void *text, const void *pm)
{
    const char *s = text;
    size_t n;
    item *it;
    if (!s || !started)
        return 0;
    n = strlen(s);
    it = calloc(1, sizeof(item));
    it->text = strndup(s, n);
    pthread_mutex_lock(&mu);
    if (tail)
        tail->next = it;
    else
        head = it;
    tail = it;
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&mu);
    return 1;
}

int aisound_pause(void)
{
    pthread_mutex_lock(&mu);
    paused = 1;
    pthread_mutex_unlock(&mu);
    return 1;
}

int aisound_resume(void)
{
    pthread_mutex_lock(&mu);
    paused = 0;
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&mu);
    return 1;
}

void aisound_callback(ai_callback func)
{
    pthread_mutex_lock(&mu);
    callback = func;
    pthread_mutex_unlock(&mu);
}
