/*
 * Stand-in for AirplayerCore.dll, the native AirPlay engine (a device and renderer; not rebuilt).
 * StartAirplayEx keeps the AirplayManagerStruct the app hands it (two char* strings, then nine
 * cdecl callbacks) and listens on 127.0.0.1 at the port in AIRPLAY_STUB_PORT (default 7000).
 * One listener thread serves one connection at a time; each text line is a command that plays a
 * device and calls the app's callbacks as the engine would, then answers with one line:
 *   mirror ID W H   connect info type 1 status 2; if accepted: window pixel, parent window,
 *                   window change {status, W, H}
 *                   -> "ok connect=1 pixel=P parent=H status=S size=WxH" or "refused connect=R"
 *   play ID         connect info type 0 status 2; if accepted: parent window, window change 1280x720
 *                   -> "ok connect=1 parent=H status=S size=WxH" or "refused connect=R"
 *   rotate ID       swap W/H, flip the window status (0 landscape, 1 portrait), window change
 *                   -> "ok status=S size=WxH" or "error no session ID"
 *   disconnect ID   connect info status 3 with the session's type
 *                   -> "ok connect=R" or "error no session ID"
 * Every command and call is logged to the log file named in the struct.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <stdarg.h>
#include <time.h>
#include <unistd.h>
#include <pthread.h>
#include <sys/socket.h>
#include <netinet/in.h>
#include <arpa/inet.h>

typedef struct { int eWindowStatus, iScreenW, iScreenH; } WindowShowStruct;
typedef struct { int eConnectStatus, iConnectType; } ConnectStatusStruct;

typedef struct {
    const char *m_arcAppName;
    const char *m_arcLogName;
    void (*m_CallBackWindowStatus)(WindowShowStruct *, uint64_t);
    void (*m_CallBackBmpData)(void *, int);
    int (*m_CallBackConnectInfo)(ConnectStatusStruct *, uint64_t);
    int (*m_CallBackWindowPixel)(void);
    int (*m_CallBackReportFrameData)(void *, int, int, uint64_t);
    int (*m_CallBackNeedConvertVideoData)(void);
    int (*m_CallBackGetParentWindow)(uint64_t);
    int (*m_CallBackGetMaxDevNum)(void);
    int (*m_CallBackCheckWindowExist)(uint64_t);
} AirplayManagerStruct;

typedef struct {
    int used;
    uint64_t id;
    int type;           /* 0 play, 1 mirror */
    int status;         /* window status: 0 landscape, 1 portrait */
    int w, h;
    int recording;
} Session;

#define MAX_SESSIONS 8

static AirplayManagerStruct mgr;
static Session sessions[MAX_SESSIONS];
static int display_mode;
static int listen_fd = -1;
static int conn_fd = -1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_mutex_t sdl_lock = PTHREAD_MUTEX_INITIALIZER;

static void log_line(const char *fmt, ...)
{
    FILE *f;
    va_list ap;
    time_t t = time(NULL);
    char ts[32];
    if (!mgr.m_arcLogName || !*mgr.m_arcLogName || !(f = fopen(mgr.m_arcLogName, "a")))
        return;
    strftime(ts, sizeof ts, "%Y-%m-%d %H:%M:%S", localtime(&t));
    fprintf(f, "%s AirplayerCore ", ts);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

static Session *find_session(uint64_t id)
{
    int i;
    for (i = 0; i < MAX_SESSIONS; i++)
        if (sessions[i].used && sessions[i].id == id)
            return &sessions[i];
    return NULL;
}

/* Adds or replaces the session of a device; copies it out for use without the lock. */
static void put_session(uint64_t id, int type, int w, int h)
{
    Session *s;
    int i;
    pthread_mutex_lock(&lock);
    s = find_session(id);
    for (i = 0; !s && i < MAX_SESSIONS; i++)
        if (!sessions[i].used)
            s = &sessions[i];
    if (s) {
        memset(s, 0, sizeof *s);
        s->used = 1;
        s->id = id;
        s->type = type;
        s->w = w;
        s->h = h;
        s->status = w >= h ? 0 : 1;
    }
    pthread_mutex_unlock(&lock);
}

static int get_session(uint64_t id, Session *out)
{
    Session *s;
    pthread_mutex_lock(&lock);
    s = find_session(id);
    if (s)
        *out = *s;
    pthread_mutex_unlock(&lock);
    return s != NULL;
}

static void drop_session(uint64_t id)
{
    Session *s;
    pthread_mutex_lock(&lock);
    s = find_session(id);
    if (s)
        s->used = 0;
    pthread_mutex_unlock(&lock);
}

/* The callbacks are called without holding the lock: the app may call back into the engine. */
static int report_connect(uint64_t id, int type, int status)
{
    ConnectStatusStruct cs;
    int r;
    cs.eConnectStatus = status;
    cs.iConnectType = type;
    r = mgr.m_CallBackConnectInfo ? mgr.m_CallBackConnectInfo(&cs, id) : 0;
    log_line("ConnectInfo(type=%d, status=%d, id=%llu) returned %d", type, status,
             (unsigned long long)id, r);
    return r;
}

static void report_window(uint64_t id, int status, int w, int h)
{
    WindowShowStruct ws;
    ws.eWindowStatus = status;
    ws.iScreenW = w;
    ws.iScreenH = h;
    if (mgr.m_CallBackWindowStatus)
        mgr.m_CallBackWindowStatus(&ws, id);
    log_line("WindowChange(status=%d, %dx%d, id=%llu)", status, w, h, (unsigned long long)id);
}

static int ask_parent(uint64_t id)
{
    int p = mgr.m_CallBackGetParentWindow ? mgr.m_CallBackGetParentWindow(id) : 0;
    log_line("GetParentWindow(id=%llu) returned %d", (unsigned long long)id, p);
    return p;
}

static void do_command(char *line, char *reply, size_t size)
{
    char cmd[16];
    unsigned long long id = 0;
    int w = 0, h = 0, n, r, parent, pixel;
    Session s;

    log_line("command: %s", line);
    n = sscanf(line, "%15s %llu %d %d", cmd, &id, &w, &h);
    if (n >= 4 && strcmp(cmd, "mirror") == 0 && w > 0 && h > 0) {
        r = report_connect(id, 1, 2);
        if (r != 1) {
            snprintf(reply, size, "refused connect=%d", r);
            return;
        }
        put_session(id, 1, w, h);
        pixel = mgr.m_CallBackWindowPixel ? mgr.m_CallBackWindowPixel() : 0;
        log_line("WindowPixel() returned %d", pixel);
        parent = ask_parent(id);
        get_session(id, &s);
        report_window(id, s.status, s.w, s.h);
        snprintf(reply, size, "ok connect=%d pixel=%d parent=%d status=%d size=%dx%d", r, pixel,
                 parent, s.status, s.w, s.h);
    } else if (n >= 2 && strcmp(cmd, "play") == 0) {
        r = report_connect(id, 0, 2);
        if (r != 1) {
            snprintf(reply, size, "refused connect=%d", r);
            return;
        }
        put_session(id, 0, 1280, 720);
        parent = ask_parent(id);
        get_session(id, &s);
        report_window(id, s.status, s.w, s.h);
        snprintf(reply, size, "ok connect=%d parent=%d status=%d size=%dx%d", r, parent,
                 s.status, s.w, s.h);
    } else if (n >= 2 && strcmp(cmd, "rotate") == 0) {
        Session *p;
        pthread_mutex_lock(&lock);
        p = find_session(id);
        if (p) {
            int t = p->w;
            p->w = p->h;
            p->h = t;
            p->status = !p->status;
            s = *p;
        }
        pthread_mutex_unlock(&lock);
        if (!p) {
            snprintf(reply, size, "error no session %llu", id);
            return;
        }
        report_window(id, s.status, s.w, s.h);
        snprintf(reply, size, "ok status=%d size=%dx%d", s.status, s.w, s.h);
    } else if (n >= 2 && strcmp(cmd, "disconnect") == 0) {
        if (!get_session(id, &s)) {
            snprintf(reply, size, "error no session %llu", id);
            return;
        }
        drop_session(id);
        r = report_connect(id, s.type, 3);
        snprintf(reply, size, "ok connect=%d", r);
    } else {
        snprintf(reply, size, "error unknown command");
    }
}

static void *listener(void *arg)
{
    int fd = (int)(intptr_t)arg;
    char line[256], reply[256];
    int c;

    while ((c = accept(fd, NULL, NULL)) >= 0) {
        FILE *in = fdopen(c, "r");
        pthread_mutex_lock(&lock);
        conn_fd = c;
        pthread_mutex_unlock(&lock);
        while (in && fgets(line, sizeof line, in)) {
            line[strcspn(line, "\r\n")] = 0;
            if (!*line)
                continue;
            do_command(line, reply, sizeof reply);
            log_line("answer: %s", reply);
            strcat(reply, "\n");
            if (write(c, reply, strlen(reply)) < 0)
                break;
        }
        pthread_mutex_lock(&lock);
        conn_fd = -1;
        pthread_mutex_unlock(&lock);
        if (in)
            fclose(in);
        else
            close(c);
    }
    close(fd);
    return NULL;
}

static void stop_listening(void)
{
    pthread_mutex_lock(&lock);
    if (listen_fd >= 0)
        shutdown(listen_fd, SHUT_RDWR);
    if (conn_fd >= 0)
        shutdown(conn_fd, SHUT_RDWR);
    listen_fd = -1;
    pthread_mutex_unlock(&lock);
}

void StopAirplayEx(void)
{
    stop_listening();
    log_line("StopAirplayEx");
}

int StartAirplayEx(const AirplayManagerStruct *m)
{
    struct sockaddr_in addr;
    const char *env = getenv("AIRPLAY_STUB_PORT");
    int fd, one = 1;
    pthread_t th;

    stop_listening();
    pthread_mutex_lock(&lock);
    free((char *)mgr.m_arcAppName);
    free((char *)mgr.m_arcLogName);
    mgr = *m;
    mgr.m_arcAppName = strdup(m->m_arcAppName ? m->m_arcAppName : "");
    mgr.m_arcLogName = strdup(m->m_arcLogName ? m->m_arcLogName : "");
    memset(sessions, 0, sizeof sessions);
    pthread_mutex_unlock(&lock);

    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    addr.sin_port = htons(env && atoi(env) > 0 ? atoi(env) : 7000);
    fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0)
        return 1;
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(fd, 4) < 0) {
        log_line("StartAirplayEx(%s): cannot listen on port %d", mgr.m_arcAppName,
                 ntohs(addr.sin_port));
        close(fd);
        return 1;
    }
    if (pthread_create(&th, NULL, listener, (void *)(intptr_t)fd) != 0) {
        close(fd);
        return 1;
    }
    pthread_detach(th);
    pthread_mutex_lock(&lock);
    listen_fd = fd;
    pthread_mutex_unlock(&lock);
    log_line("StartAirplayEx(%s): listening on 127.0.0.1:%d", mgr.m_arcAppName,
             ntohs(addr.sin_port));
    return 0;
}

void SetDisplayModeEx(int mode)
{
    display_mode = mode;
    log_line("SetDisplayModeEx(%d)", mode);
}

static void disconnect(uint64_t id, int type)
{
    Session s;
    log_line("Disconnect%s(id=%llu)", type ? "AirplayMirrorEx" : "AirplayEx", (unsigned long long)id);
    if (!get_session(id, &s) || s.type != type)
        return;
    drop_session(id);
    report_connect(id, type, 3);
}

void DisconnectAirplayEx(uint64_t id)
{
    disconnect(id, 0);
}

void DisconnectAirplayMirrorEx(uint64_t id)
{
    disconnect(id, 1);
}

void SetRecordingEx(int on, uint64_t id)
{
    Session *s;
    pthread_mutex_lock(&lock);
    s = find_session(id);
    if (s)
        s->recording = on;
    pthread_mutex_unlock(&lock);
    log_line("SetRecordingEx(%d, id=%llu)", on, (unsigned long long)id);
}

int GetRecordWidthEx(uint64_t id)
{
    Session s;
    return get_session(id, &s) ? s.w : 0;
}

int GetRecordHeightEx(uint64_t id)
{
    Session s;
    return get_session(id, &s) ? s.h : 0;
}

void LockSDLEx(void)
{
    pthread_mutex_lock(&sdl_lock);
}

void UnLockSDLEx(void)
{
    pthread_mutex_unlock(&sdl_lock);
}
