# make setup: the Debian packages the build, the program and the tests need (run as root).
# make test:  builds everything and runs all tests under a virtual display.
# make start: builds and starts the program (under a virtual display when DISPLAY is unset).
export MONO_IOMAP := all

.PHONY: setup build test start

setup:
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libmono-system-windows-forms4.0-cil \
		libmono-system-management4.0-cil libgdiplus xvfb xauth

build:
	dotnet build CymeFen.csproj

test:
	dotnet build tests/CymeFen.Tests.csproj
	xvfb-run -a dotnet test tests/CymeFen.Tests.csproj --no-build

start: build
	if [ -n "$$DISPLAY" ]; then mono bin/Debug/net48/CymeFen.exe; else xvfb-run -a mono bin/Debug/net48/CymeFen.exe; fi
