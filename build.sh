#!/usr/bin/env bash
# Builds Device.sln and runs the tests under Mono; installs what is missing (Debian's packages).
set -euo pipefail
cd "$(dirname "$0")"

missing=()
command -v mono >/dev/null || missing+=(mono-devel)
command -v socat >/dev/null || missing+=(socat)
command -v gcc >/dev/null || missing+=(gcc)
if [ ${#missing[@]} -gt 0 ]; then
    sudo=""
    [ "$(id -u)" -eq 0 ] || sudo=sudo
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq "${missing[@]}"
fi

dotnet build Device.sln -nologo -v q

# Stand-ins beside the test assemblies: iphlpapi's SendARP and the serial line's modem lines (C), and
# the part of WPF's PresentationCore that the tested view models name (Mono has no WPF).
out=tests/Device.Tests/bin/Debug/net48
cp stubs/PresentationCore/bin/Debug/net48/PresentationCore.dll "$out/"
gcc -shared -fPIC -o "$out/libiphlpapi.so" stubs/iphlpapi/iphlpapi.c
gcc -shared -fPIC -o "$out/modemlines.so" stubs/SerialLine/modemlines.c -ldl

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
LD_PRELOAD="$PWD/$out/modemlines.so" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$out/Device.Tests.dll" -noshadow
