# Sourced by tests/run-tests.sh and start.sh: puts the stand-ins of stubs/ in place for Mono.
# explorer on PATH; user32.dll and kernel32.dll built from their C stand-ins as libuser32.so and libkernel32.so on LD_LIBRARY_PATH;
# Mono's own configuration maps kernel32.dll into the runtime: a copy without that map (MONO_CONFIG) lets it load the stand-in.
stubs_dir="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
mkdir -p "$stubs_dir/bin"
for lib in user32 kernel32; do gcc -shared -fPIC -O2 -o "$stubs_dir/bin/lib$lib.so" "$stubs_dir/$lib.c"; done
sed '/<dllmap dll="i:kernel32.dll">/,/<\/dllmap>/d' /etc/mono/config > "$stubs_dir/bin/mono-config"
export PATH="$stubs_dir:$PATH" LD_LIBRARY_PATH="$stubs_dir/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_CONFIG="$stubs_dir/bin/mono-config"
