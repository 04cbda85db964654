#!/usr/bin/env bash
# Stand-in for 004 TorsaLix's signage player (a host): a real OpenSSH server (Debian's
# openssh-server) on 127.0.0.1:SSH_PORT with password login, SFTP only, chrooted into
# /srv/torsalix-player/SSH_PORT (var/www/html/player/config/{campaign,scheduler},
# var/www/html/files/{images,videos,pdf}), and python3 -m http.server on 127.0.0.1:HTTP_PORT over its
# var/www/html. Needs root (it adds the login user and chroots); nothing else is written for it.
#   player.sh start [SSH_PORT=22] [HTTP_PORT=80] [USER=player] [PASSWORD=player]
#   player.sh stop  [SSH_PORT=22]
set -euo pipefail
cmd=${1:-start}; port=${2:-22}; http=${3:-80}; user=${4:-player}; pass=${5:-player}
base=/srv/torsalix-player/$port
root=$base/root
www=$root/var/www/html

if [ "$cmd" = stop ]; then
    for p in "$base"/sshd.pid "$base"/http.pid; do
        [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null || true
        rm -f "$p"
    done
    exit 0
fi

mkdir -p "$www"/player/config/{campaign,scheduler} "$www"/files/{images,videos,pdf} /run/sshd
chmod 755 /srv /srv/torsalix-player "$base" "$root"
id -u "$user" >/dev/null 2>&1 || useradd -M -d / -s /usr/sbin/nologin "$user"
echo "$user:$pass" | chpasswd
[ -f "$www/player/config/scheduler/_active.json" ] || echo '""' > "$www/player/config/scheduler/_active.json"
chown -R "$user" "$root/var"
[ -f "$base/host_key" ] || ssh-keygen -q -t ed25519 -N "" -f "$base/host_key"
cat > "$base/sshd_config" <<CFG
Port $port
ListenAddress 127.0.0.1
HostKey $base/host_key
PidFile $base/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
UsePAM no
PermitRootLogin no
AllowUsers $user
ChrootDirectory $root
ForceCommand internal-sftp
Subsystem sftp internal-sftp
CFG
/usr/sbin/sshd -f "$base/sshd_config"
# the subshell writes its own pid and becomes the server (exec), so stop ends the server itself
(echo $BASHPID > "$base/http.pid"; exec nohup python3 -m http.server "$http" --bind 127.0.0.1 --directory "$www") >"$base/http.log" 2>&1 &
for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/$port && exec 3<>/dev/tcp/127.0.0.1/$http) 2>/dev/null && { echo "$root"; exit 0; }
    sleep 0.1
done
echo "player stand-in did not start" >&2
exit 1
