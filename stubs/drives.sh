#!/bin/bash
# Stand-in for the machine's drives: bash stubs/drives.sh FOLDER... -- COMMAND...
# runs COMMAND where DriveInfo.GetDrives() yields exactly the FOLDERs, in order; a FOLDER that
# does not exist is a drive that is not ready. Needs root; nothing outside this run changes.
[ "$DRIVES_NS" ] || DRIVES_NS=1 exec unshare -m --propagation private bash "$0" "$@"
drives=()
while [ "$1" != -- ]; do drives+=("$1"); shift || exit 2; done; shift
mount -t tmpfs none /proc
mkdir /proc/real /proc/self && mount -t proc proc /proc/real
for e in /proc/real/*; do [ -e "/proc/${e##*/}" ] || ln -s "$e" /proc/; done
for e in /proc/real/self/*; do [ "${e##*/}" = mountinfo ] || ln -s "$e" /proc/self/; done
for d in "${drives[@]}"; do echo "0 0 0:0 / $d rw - none none rw"; done > /proc/self/mountinfo
exec setpriv --bounding-set=-all --inh-caps=-all "$@"
