/* Stand-in for the PT-104 logger (a device), not the real logger. It serves a pty linked at LINK
   (the program opens "COM4", under Mono the file ./COM4 in its working directory) and answers:
   {3,0} -> 5 bytes; {1} -> 64 bytes whose bytes 18..33 hold the calibration words CAL1..CAL4
   (little-endian); {2,0x99} -> from then on 5-byte messages, byte 0 = (mode << 2) | channel and
   bytes 1..4 a big-endian measurement, for channels 0-3 in mode 0 and in mode 3, one every 20 ms.
   The measurements are chosen so that CAL * (M3 - M2) / (M1 - M0) / 1e6 gives R1 ohms in mode 0
   (with CAL1) and R2 ohms in mode 3 (with CAL4).
   Usage: pt104 LINK R1 R2 [CAL1 CAL2 CAL3 CAL4]   (each CAL defaults to 100000000) */
#include "pty.h"

static void put32(unsigned char *b, unsigned v, int big_endian)
{
    for (int i = 0; i < 4; i++)
        b[big_endian ? 3 - i : i] = v >> (8 * i);
}

int main(int argc, char **argv)
{
    if (argc < 4) {
        fprintf(stderr, "usage: pt104 LINK R1 R2 [CAL1 CAL2 CAL3 CAL4]\n");
        return 2;
    }
    double r[2] = {atof(argv[2]), atof(argv[3])};
    unsigned cal[4];
    for (int i = 0; i < 4; i++)
        cal[i] = argc > 4 + i ? strtoul(argv[4 + i], 0, 10) : 100000000;
    int master = pty_open(argv[1]);
    unsigned char c, reply[64] = {0};
    int streaming = 0, n = 0;
    for (;;) {
        if (!streaming) {
            if (read(master, &c, 1) != 1)
                continue;
            if (c == 3 && read(master, &c, 1) == 1)
                write(master, reply, 5);
            else if (c == 1) {
                for (int i = 0; i < 4; i++)
                    put32(reply + 18 + 4 * i, cal[i], 0);
                write(master, reply, 64);
            } else if (c == 2 && read(master, &c, 1) == 1 && c == 0x99)
                streaming = 1;
            continue;
        }
        int mode = n / 4 % 2 ? 3 : 0, chan = n % 4;
        double base = 1000000, span = base * r[mode ? 1 : 0] * 1e6 / cal[mode ? 3 : 0];
        unsigned m[4] = {base, 2 * base, base, base + span};
        unsigned char msg[5] = {(unsigned char)(mode << 2 | chan)};
        put32(msg + 1, m[chan], 1);
        write(master, msg, 5);
        n++;
        usleep(20000);
    }
}
