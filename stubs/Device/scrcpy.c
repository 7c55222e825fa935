/* Stands in for: scrcpy.exe, the screen-mirroring program (README "Stand-ins", stubs/Device).
 * Native, so that Process.GetProcessesByName("scrcpy") finds it under Mono as ScrcpyLauncher's monitor
 * does (a managed or script stand-in runs under another process name). "--version" prints the line
 * ScrcpyLauncher reads ("scrcpy 2.4 <...>"). Otherwise it asks adb (the $ADB program, else the device
 * stand-in ../adb/adb.exe beside this file, run with mono) for the phone, ends with scrcpy's error when
 * there is none, and mirrors until it is ended or --time-limit=S seconds pass; --record=FILE (or -r FILE)
 * writes the recording file, one line per second. Built by stubs/Device/Device.csproj with gcc. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <libgen.h>

static char adb[4200];

/* Runs "adb [-s serial] <args>" and returns its first output line (standard error included). */
static void run_adb(const char *serial, const char *args, char *out, size_t size)
{
    char command[8600];
    snprintf(command, sizeof command, "%s %s%s%s %s 2>&1", adb, serial ? "-s '" : "", serial ? serial : "", serial ? "'" : "", args);
    out[0] = 0;
    FILE *p = popen(command, "r");
    if (!p)
        return;
    while (fgets(out, (int)size, p))
        if (strncmp(out, "* daemon", 8) != 0)
            break;
    pclose(p);
    out[strcspn(out, "\r\n")] = 0;
}

int main(int argc, char **argv)
{
    const char *serial = NULL, *record = NULL;
    long limit = -1;
    for (int i = 1; i < argc; i++) {
        if (!strcmp(argv[i], "--version") || !strcmp(argv[i], "-v")) {
            printf("scrcpy 2.4 <https://github.com/Genymobile/scrcpy>\n");
            return 0;
        }
        if (!strncmp(argv[i], "--record=", 9)) record = argv[i] + 9;
        else if ((!strcmp(argv[i], "-r") || !strcmp(argv[i], "--record")) && i + 1 < argc) record = argv[++i];
        else if (!strncmp(argv[i], "--serial=", 9)) serial = argv[i] + 9;
        else if (!strcmp(argv[i], "-s") && i + 1 < argc) serial = argv[++i];
        else if (!strncmp(argv[i], "--time-limit=", 13)) limit = atol(argv[i] + 13);
    }

    const char *env = getenv("ADB");
    if (env && *env) {
        snprintf(adb, sizeof adb, "%s'%s'", strstr(env, ".exe") ? "mono " : "", env);
    } else {
        char self[4096];
        ssize_t n = readlink("/proc/self/exe", self, sizeof self - 1);
        if (n < 0)
            return 1;
        self[n] = 0;
        snprintf(adb, sizeof adb, "mono '%s/../adb/adb.exe'", dirname(self));
    }

    char state[1024], model[1024];
    run_adb(serial, "get-state", state, sizeof state);
    if (strcmp(state, "device") != 0) {
        fprintf(stderr, "ERROR: Could not find any ADB device (%s)\n", state);
        return 1;
    }
    run_adb(serial, "shell getprop ro.product.model", model, sizeof model);
    printf("scrcpy 2.4 <https://github.com/Genymobile/scrcpy>\n");
    printf("INFO: Device: %s\n", model);
    if (record)
        printf("INFO: Recording started to mp4 file: %s\n", record);
    fflush(stdout);

    FILE *rec = record ? fopen(record, "w") : NULL;
    for (long second = 0; limit < 0 || second < limit; second++) {
        if (rec) {
            fprintf(rec, "frame %ld %s\n", second, model);
            fflush(rec);
        }
        sleep(1);
    }
    if (rec)
        fclose(rec);
    if (record)
        printf("INFO: Recording complete to mp4 file: %s\n", record);
    return 0;
}
