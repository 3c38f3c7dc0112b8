# Builds the wizard and its tests with Mono's xbuild; the stand-ins in stubs/ serve `make run`
# and `make test` (see README.md).
XBUILD = xbuild /nologo /verbosity:minimal
EXE = src/bin/Debug/OneClickRestore.exe
TESTS = tests/bin/Debug
STUBS_ENV = PATH="$(CURDIR)/stubs:$$PATH" LD_LIBRARY_PATH="$(CURDIR)/stubs$${LD_LIBRARY_PATH:+:$$LD_LIBRARY_PATH}"

all: stubs/libshell32.so
	$(XBUILD) src/OneClickRestore.csproj

stubs/libshell32.so: stubs/shell32.c
	gcc -shared -fPIC -Wall -o $@ $<

# The runner is started through a link beside the program, so that the program finds its help
# guide beside what it takes for its own executable, as it does when started itself.
test: all
	$(XBUILD) tests/OneClickRestore.Tests.csproj
	ln -sf /usr/lib/nunit/nunit-console.exe $(TESTS)/nunit-console.exe
	$(STUBS_ENV) mono $(TESTS)/nunit-console.exe -nologo -noresult $(TESTS)/OneClickRestore.Tests.dll

run: all
	$(STUBS_ENV) mono $(EXE)

clean:
	rm -rf src/bin src/obj tests/bin tests/obj stubs/libshell32.so

.PHONY: all test run clean
