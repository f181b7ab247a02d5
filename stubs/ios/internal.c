/* Stand-in for the native functions that the iOS player links in, called by IOSDevice through
 * DllImport("__Internal"). Strings returned are heap copies: the .NET marshaller frees them. */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <netdb.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static char *clipboard;

static char *copy(const char *text)
{
    return strdup(text ? text : "");
}

void iosReceiveUnityMessage(const char *name, const char *args)
{
    printf("iosReceiveUnityMessage %s %s\n", name, args);
    fflush(stdout);
}

void iosReceiveUnityData(const char *name, const char *args, const unsigned char *data, int length)
{
    printf("iosReceiveUnityData %s %s %d bytes\n", name, args, length);
    fflush(stdout);
}

void iosPlayMovie(const char *name, const char *args)
{
    printf("iosPlayMovie %s %s\n", name, args);
    fflush(stdout);
}

char *iosGetClipboardData(void)
{
    return copy(clipboard);
}

void iosSetClipboardData(const char *data)
{
    free(clipboard);
    clipboard = copy(data);
}

/* The machine's locale setting for messages, as "language_COUNTRY.codeset". */
static const char *locale_name(void)
{
    const char *names[] = { "LC_ALL", "LC_MESSAGES", "LANG" };
    for (int i = 0; i < 3; i++)
    {
        const char *value = getenv(names[i]);
        if (value && *value)
            return value;
    }
    return "C";
}

char *iosGetSystemLanguage(void)
{
    const char *locale = locale_name();
    return strndup(locale, strcspn(locale, "_.@"));
}

char *iosGetSystemCountry(void)
{
    const char *country = strchr(locale_name(), '_');
    return country ? strndup(country + 1, strcspn(country + 1, ".@")) : copy("");
}

/* Resident memory in MB. */
int iosGetProcessMemory(void)
{
    long size = 0, resident = 0;
    FILE *statm = fopen("/proc/self/statm", "r");
    if (statm)
    {
        if (fscanf(statm, "%ld %ld", &size, &resident) != 2)
            resident = 0;
        fclose(statm);
    }
    return (int)(resident * sysconf(_SC_PAGESIZE) / (1024 * 1024));
}

/* The host's IPv6 address from the resolver, an IPv4 address in its mapped form; empty when it has none. */
char *iosGetIPV6(const char *host)
{
    struct addrinfo hints = { 0 }, *found;
    char text[INET6_ADDRSTRLEN] = "";
    hints.ai_family = AF_INET6;
    hints.ai_flags = AI_V4MAPPED;
    if (getaddrinfo(host, NULL, &hints, &found) == 0)
    {
        inet_ntop(AF_INET6, &((struct sockaddr_in6 *)found->ai_addr)->sin6_addr, text, sizeof text);
        freeaddrinfo(found);
    }
    return copy(text);
}
