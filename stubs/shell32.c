/* Stand-in for Windows' shell32.dll (no Windows DLL exists here): the one call the program makes,
 * SHGetSpecialFolderPath, for UserProfile.FileLocation. Built by BlastersDesktop.csproj into
 * libshell32.so, which a Mono <dllmap> in App.config (BlastersDesktop.exe.config) maps to shell32.dll.
 * It answers CSIDL_COMMON_APPDATA (0x23) with the folder this program keeps machine-wide data in on
 * Unix, as CalnozaWinUtils.AppDataFolder does: $XDG_DATA_HOME, else $HOME/.local/share (Mono's
 * LocalApplicationData). The folder ends with a '/', as the hidden file name the caller appends
 * carries no separator of its own. Mono marshals the StringBuilder as a UTF-8 char buffer (260 bytes
 * here). Any other CSIDL: FALSE. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static void make_folders(char *path)
{
    char *p;
    for (p = path + 1; *p; p++)
        if (*p == '/') {
            *p = '\0';
            mkdir(path, 0755);
            *p = '/';
        }
    mkdir(path, 0755);
}

int SHGetSpecialFolderPath(void *hwnd, char *path, int csidl, int create)
{
    const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    int n;
    (void)hwnd;
    if (csidl != 0x23)
        return 0;
    if (data != NULL && *data != '\0')
        n = snprintf(path, 260, "%s", data);
    else
        n = snprintf(path, 260, "%s/.local/share", home != NULL ? home : "");
    if (n <= 0 || n >= 259)
        return 0;
    if (create)
        make_folders(path);
    if (path[n - 1] != '/')
        strcat(path, "/");
    return 1;
}
