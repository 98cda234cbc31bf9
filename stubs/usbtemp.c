/* Stand-in for the USB precision-temperature module (a device), not the real unit. It serves a
   pty linked at LINK (e.g. /dev/ttyUSB0, which SerialPort.GetPortNames lists) and answers the
   program's commands: 0xAA -> "MPTU" + serial number + line end; 12 -> the calibration string;
   5 -> start sending samples; 67 -> stop. 4, 6 a b, 0xC0, 0xC1 are only logged. Every command
   received goes to LOG as a line of hex bytes. A sample is two bytes, (channel << 4) | (code >> 8)
   then code & 0xFF, channels 0-7 in turn, one every 0.625 ms; the codes are the 8 numbers (0-4095)
   read from CODES, re-read every 0.1 s (2000 each until the file exists).
   Usage: usbtemp LINK SERIAL CODES LOG [CALSTRING]   (CALSTRING defaults to 1R0R... for M=1, B=0) */
#include "pty.h"
#include <poll.h>
#include <string.h>
#include <sys/ioctl.h>

static int codes[8] = {2000, 2000, 2000, 2000, 2000, 2000, 2000, 2000};

static void read_codes(const char *path)
{
    int c[8];
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    if (fscanf(f, "%d %d %d %d %d %d %d %d", &c[0], &c[1], &c[2], &c[3], &c[4], &c[5], &c[6], &c[7]) == 8)
        memcpy(codes, c, sizeof codes);
    fclose(f);
}

int main(int argc, char **argv)
{
    if (argc < 5) {
        fprintf(stderr, "usage: usbtemp LINK SERIAL CODES LOG [CALSTRING]\n");
        return 2;
    }
    const char *cal = argc > 5 ? argv[5] : "1R0R1R0R1R0R1R0R1R0R1R0R1R0R1R0";
    int master = pty_open(argv[1]);
    FILE *log = fopen(argv[4], "w");
    unsigned char cmd[3];
    int have = 0, streaming = 0, channel = 0;
    double start = 0, sent = 0, reread = 0;
    for (;;) {
        struct pollfd p = {master, POLLIN, 0};
        if (poll(&p, 1, 1) > 0 && read(master, &cmd[have], 1) == 1) {
            have++;
            if (cmd[0] == 6 && have < 3)
                continue;
            for (int i = 0; i < have; i++)
                fprintf(log, i ? " %02X" : "%02X", cmd[i]);
            fprintf(log, "\n");
            fflush(log);
            have = 0;
            if (cmd[0] == 0xAA) {
                char reply[32];
                streaming = 0;
                tcflush(pty_slave, TCIFLUSH);
                write(master, reply, sprintf(reply, "MPTU%07d\r\n", atoi(argv[2]) % 10000000));
            } else if (cmd[0] == 12)
                write(master, cal, strlen(cal));
            else if (cmd[0] == 5) {
                streaming = 1;
                start = now_s();
                sent = 0;
            } else if (cmd[0] == 67)
                streaming = 0;
        }
        if (now_s() > reread) {
            read_codes(argv[3]);
            reread = now_s() + 0.1;
        }
        int queued = 0;
        ioctl(pty_slave, FIONREAD, &queued);
        if (!streaming || queued > 256) {
            start = now_s();
            sent = 0;
            continue;
        }
        for (; sent < (now_s() - start) / 0.625e-3; sent++, channel = (channel + 1) % 8) {
            unsigned char s[2] = {(unsigned char)(channel << 4 | codes[channel] >> 8), (unsigned char)(codes[channel] & 0xFF)};
            write(master, s, 2);
        }
    }
}
