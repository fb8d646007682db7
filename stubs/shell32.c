/* Stand-in for shell32's SHGetSpecialFolderPath on machines without Windows: it gives the user's
   application-data folder from the environment (APPDATA, else XDG_CONFIG_HOME, else
   $HOME/.config). Built by src/Lines.csproj and mapped to shell32.dll in src/App.config. */
#include <stdio.h>
#include <stdlib.h>

int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
	const char *dir = getenv("APPDATA");
	if (dir == NULL || *dir == '\0')
		dir = getenv("XDG_CONFIG_HOME");
	if (dir != NULL && *dir != '\0')
		snprintf(path, 260, "%s", dir);
	else
		snprintf(path, 260, "%s/.config", getenv("HOME") ? getenv("HOME") : "");
	return 1;
}
