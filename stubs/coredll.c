/* Stand-in for the MessageBeep of Windows CE's coredll, which this machine does not have: it
   beeps by writing the BEL character to standard error. */
#include <unistd.h>

int MessageBeep(unsigned int uType) {
    (void)uType;
    return write(2, "\a", 1) == 1;
}
