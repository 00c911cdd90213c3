#!/bin/bash
# The start on Linux (Mono): sets up plain stand-ins for the Windows pieces AutoCopier and its VLC launcher
# use (VLC, the shell's "open" and explorer.exe, the HKCU Run key, the .NET 3.5 folder, the update server),
# then runs
#   stubs/start.sh                     AutoCopier (AutoCopier/bin/Debug/net48/AutoCopier.exe)
#   stubs/start.sh launcher <file>     the VLC launcher on a media file
#   stubs/start.sh test [args]         the tests (dotnet test AutoCopier.slnx, which builds) on $DISPLAY, else an Xvfb
# after `dotnet build AutoCopier.slnx`. Generated files go to ~/.cache/autocopier-run.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
repo=$(dirname "$stubs")
run=$HOME/.cache/autocopier-run
mkdir -p "$run"

# Shell "open": the shim hands files, folders and URLs that mono programs start to stubs/shell-open.
[ "$run/shell-open.so" -nt "$stubs/shell-open.c" ] || gcc -shared -fPIC -O2 -o "$run/shell-open.so" "$stubs/shell-open.c" -ldl
export LD_PRELOAD="$run/shell-open.so${LD_PRELOAD:+:$LD_PRELOAD}" SHELL_OPEN_HANDLER="$stubs/shell-open"
export SHELL_OPEN_LOG="${SHELL_OPEN_LOG:-$run/shell-open.log}" PATH="$stubs/bin:$PATH" MONO_IOMAP=all
# Mono's X input method lookup crashes in libX11 (_XimLocalUtf8LookupString) on a key event for a character
# the keymap has no key for, which ends the program; with it disabled such a character is dropped.
export MONO_WINFORMS_XIM_STYLE=disabled

# VLC's installation: its uninstall entry (HKLM, 32-bit view) in Mono's registry, pointing at stubs/vlc.
vlc="/etc/mono/registry/LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall/vlc media player"
mkdir -p "$vlc"
printf '<values>\n<value name="DisplayName"\ntype="string">VLC media player</value>\n<value name="DisplayIcon"\ntype="string">%s</value>\n</values>\n' \
    "$stubs/vlc" > "$vlc/values.xml"

if [ "$1" = launcher ]; then
    shift
    exec mono "$repo/VLCLauncher/bin/Debug/net48/VLCLauncher.exe" "$@"
fi

# The HKCU Run key (empty) and C:\Windows\Microsoft.NET\Framework\v3.5, relative to the working folder.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
mkdir -p "$run/C:\\Windows\\Microsoft.NET\\Framework/v3.5"
if [ "$1" = test ]; then
    shift
    [ -n "$DISPLAY" ] && exec dotnet test "$repo/AutoCopier.slnx" "$@"
    exec xvfb-run -a dotnet test "$repo/AutoCopier.slnx" "$@"
fi

# The update server, reached as a proxy.
port=${AUTOCOPIER_UPDATE_PORT:-47480}
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    setsid python3 "$stubs/update-server/server.py" "$port" >>"$run/update-server.log" 2>&1 </dev/null &
    for i in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
fi
export http_proxy="http://127.0.0.1:$port"

# A display: $DISPLAY, else an Xvfb of our own that ends with the last client.
if [ -z "$DISPLAY" ]; then
    n=100
    while [ -e "/tmp/.X$n-lock" ] || [ -e "/tmp/.X11-unix/X$n" ]; do n=$((n + 1)); done
    Xvfb ":$n" -nolisten tcp -terminate >/dev/null 2>&1 &
    for i in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
    export DISPLAY=":$n"
fi

cd "$run"
exec mono "$repo/AutoCopier/bin/Debug/net48/AutoCopier.exe" "$@"
