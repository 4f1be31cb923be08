/* Stand-in for Windows' iphlpapi.dll SendARP, built as libiphlpapi.so beside the assemblies that call it.
 * Answers from the kernel's ARP table (/proc/net/arp, or the file named by ARP_TABLE); returns non-zero
 * when the address is not in it. */
#include <arpa/inet.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int SendARP(unsigned int destIp, unsigned int srcIp, unsigned char *macAddr, unsigned int *physicalAddrLen)
{
    struct in_addr address = { destIp };
    const char *table = getenv("ARP_TABLE");
    char ip[INET_ADDRSTRLEN], line[256], entry[64], hw[64];
    unsigned int mac[6];
    FILE *file;

    inet_ntop(AF_INET, &address, ip, sizeof ip);
    file = fopen(table ? table : "/proc/net/arp", "r");
    if (!file)
        return 1;
    while (fgets(line, sizeof line, file))
    {
        if (sscanf(line, "%63s %*s %*s %63s", entry, hw) == 2 && strcmp(entry, ip) == 0 &&
            strcmp(hw, "00:00:00:00:00:00") != 0 &&
            sscanf(hw, "%x:%x:%x:%x:%x:%x", &mac[0], &mac[1], &mac[2], &mac[3], &mac[4], &mac[5]) == 6)
        {
            fclose(file);
            for (unsigned int i = 0; i < 6 && i < *physicalAddrLen; i++)
                macAddr[i] = (unsigned char)mac[i];
            *physicalAddrLen = *physicalAddrLen < 6 ? *physicalAddrLen : 6;
            return 0;
        }
    }
    fclose(file);
    return 67; /* ERROR_BAD_NET_NAME */
}
