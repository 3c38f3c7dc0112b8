/*
 * Stand-in for the Windows shell (shell32.dll), built into libshell32.so, which Mono loads for
 * Complete's DllImport through LD_LIBRARY_PATH. ShellExecute opens no window: it prints the
 * operation and the folder it was asked to open and lists that folder; with STUBS_LOG set, it
 * appends the same lines to that file. It returns 42: over 32, the shell's value for success.
 */
#include <stdio.h>
#include <stdlib.h>
#include <dirent.h>

static void report(FILE *out, const char *operation, const char *file)
{
	DIR *dir = opendir(file);
	struct dirent *entry;

	fprintf(out, "ShellExecute: %s %s\n", operation ? operation : "(null)", file ? file : "(null)");
	if (dir == NULL) {
		fprintf(out, "not a folder: %s\n", file ? file : "(null)");
		return;
	}
	while ((entry = readdir(dir)) != NULL)
		if (entry->d_name[0] != '.')
			fprintf(out, "  %s\n", entry->d_name);
	closedir(dir);
}

int ShellExecute(int hwnd, const char *operation, const char *file, const char *parameters,
		 const char *directory, int showCmd)
{
	const char *logName = getenv("STUBS_LOG");
	FILE *log = logName ? fopen(logName, "a") : NULL;

	report(stdout, operation, file);
	fflush(stdout);
	if (log != NULL) {
		report(log, operation, file);
		fclose(log);
	}
	return 42;
}
