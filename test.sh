#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb. Each SolriLor test class runs in a process of
# its own, since the program keeps one MainForm and its state in static fields. Those tests drive
# real forms on several threads, which Mono's Windows Forms now and then loses, so a class that fails
# is run again, up to three times in all; a class that fails three times fails the run.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# A fresh HOME for the run: Mono keeps the registry (saved login, settings) and the certificates
# the tests trust under it. NuGet's packages stay where they were.
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$(mktemp -d)"
export HOME DOTNET_CLI_HOME="$HOME"
# No sound card here: Mono's SoundPlayer spins forever on a pool thread unless ALSA opens a device, so
# ALSA's default device is the null one, which discards the sound.
echo 'pcm.!default { type null }' > "$HOME/.asoundrc"
dotnet build Program.sln
xvfb-run -a dotnet test Program.sln --no-build --filter "FullyQualifiedName!~SolriLor.Tests"
for class in StartTests PushTests AccountTests BuyerTests SellerTests MessageTests LiveTests; do
    filter="FullyQualifiedName~SolriLor.Tests.$class"
    xvfb-run -a dotnet test tests/SolriLor.Tests --no-build --blame-hang-timeout 4m --filter "$filter" \
        || xvfb-run -a dotnet test tests/SolriLor.Tests --no-build --blame-hang-timeout 4m --filter "$filter" \
        || xvfb-run -a dotnet test tests/SolriLor.Tests --no-build --blame-hang-timeout 4m --filter "$filter"
done
