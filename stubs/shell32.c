/* Stand-in for Windows' shell32.dll (no Windows DLL exists here): the one call the program makes,
 * SHGetSpecialFolderPath, for UserProfile.FileLocation. Built by BlastersDesktop.csproj into
 * libshell32.so, which a Mono <dllmap> in App.config (BlastersDesktop.exe.config) maps to shell32.dll.
 * It answers CSIDL_COMMON_APPDATA (0x23) with this machine's common application data folder: the first
 * entry of $XDG_DATA_DIRS, else /usr/share (what Mono gives for CommonApplicationData). The folder ends
 * with a '/', as the hidden file name the caller appends carries no separator of its own.
 * Mono marshals the StringBuilder as a UTF-8 char buffer. Any other CSIDL: FALSE. */
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

int SHGetSpecialFolderPath(void *hwnd, char *path, int csidl, int create)
{
    const char *dirs = getenv("XDG_DATA_DIRS");
    size_t n;
    (void)hwnd;
    if (csidl != 0x23)
        return 0;
    if (dirs == NULL || *dirs == '\0')
        dirs = "/usr/share";
    n = strcspn(dirs, ":");
    if (n + 2 > 260)
        return 0;
    memcpy(path, dirs, n);
    path[n] = '\0';
    if (create)
        mkdir(path, 0755);
    if (n == 0 || path[n - 1] != '/')
        strcat(path, "/");
    return 1;
}
