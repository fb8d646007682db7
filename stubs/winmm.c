/* Stand-in for winmm's PlaySound on machines without Windows; no sound device is rebuilt. It
   reports on standard error the sound it was asked for (the file's name, or the byte count with
   the Memory flag) and returns whether a wave (RIFF/WAVE) was there. Built by src/Lines.csproj
   and mapped to winmm.DLL in src/App.config. */
#include <stdio.h>
#include <string.h>

#define SND_MEMORY 0x0004

static int is_wave(const unsigned char *header)
{
	return memcmp(header, "RIFF", 4) == 0 && memcmp(header + 8, "WAVE", 4) == 0;
}

int PlaySound(const char *sound, void *module, int flags)
{
	const unsigned char *bytes = (const unsigned char *) sound;
	unsigned char header[12];
	FILE *file;
	int wave;

	if (sound == NULL)
		return 0;
	if (flags & SND_MEMORY)
	{
		/* A wave's RIFF size field counts all the bytes after its first eight. */
		wave = is_wave(bytes);
		if (wave)
			fprintf(stderr, "PlaySound: %lu bytes from memory\n", 8 + (bytes[4] | bytes[5] << 8 | bytes[6] << 16 | (unsigned long) bytes[7] << 24));
		else
			fprintf(stderr, "PlaySound: bytes from memory, not a wave\n");
		return wave;
	}
	file = fopen(sound, "rb");
	wave = file != NULL && fread(header, 1, sizeof header, file) == sizeof header && is_wave(header);
	if (file != NULL)
		fclose(file);
	fprintf(stderr, "PlaySound: %s%s\n", sound, wave ? "" : " (not a wave)");
	return wave;
}
