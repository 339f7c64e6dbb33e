/*
 * Stand-in for user32.dll's hotkey calls away from Windows (HotKeyHelper): there is no desktop
 * to press keys on, so it only keeps the registrations and prints one line for each.
 */
#include <stdio.h>

#define MAX_HOTKEYS 256

typedef struct
{
    void *window;
    int id;
    int modifiers;
    int key;
} HotKey;

static HotKey hotKeys[MAX_HOTKEYS];
static int hotKeyCount;

/* Fails, as on Windows, when the key combination is registered already. */
int RegisterHotKey(void *window, int id, int modifiers, int key)
{
    int i;
    for (i = 0; i < hotKeyCount; i++)
    {
        if (hotKeys[i].modifiers == modifiers && hotKeys[i].key == key)
        {
            printf("RegisterHotKey id %d modifiers %d key %d: already registered\n", id, modifiers, key);
            fflush(stdout);
            return 0;
        }
    }
    if (hotKeyCount == MAX_HOTKEYS)
    {
        return 0;
    }
    hotKeys[hotKeyCount].window = window;
    hotKeys[hotKeyCount].id = id;
    hotKeys[hotKeyCount].modifiers = modifiers;
    hotKeys[hotKeyCount].key = key;
    hotKeyCount++;
    printf("RegisterHotKey id %d modifiers %d key %d\n", id, modifiers, key);
    fflush(stdout);
    return 1;
}

int UnregisterHotKey(void *window, int id)
{
    int i;
    for (i = 0; i < hotKeyCount; i++)
    {
        if (hotKeys[i].window == window && hotKeys[i].id == id)
        {
            hotKeys[i] = hotKeys[--hotKeyCount];
            printf("UnregisterHotKey id %d\n", id);
            fflush(stdout);
            return 1;
        }
    }
    return 0;
}
