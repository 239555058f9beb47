# Shared by test.sh and run.sh: installs what the project needs and starts or stops the services
# it uses on this machine (MariaDB on 127.0.0.1:3306, the mail-server stand-in on localhost:587).
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
run=$root/.run
mkdir -p "$run"

install_deps() {
    local need=""
    for cmd in mono xvfb-run xdotool convert mariadbd; do command -v $cmd >/dev/null || need=1; done
    [ -f /usr/lib/mono/4.5/Facades/netstandard.dll ] || need=1
    [ -f /usr/share/fonts/truetype/wqy/wqy-microhei.ttc ] || need=1
    /usr/bin/python3 -c 'import aiosmtpd' 2>/dev/null || need=1
    if [ -n "$need" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel ca-certificates-mono xvfb xauth xdotool \
            imagemagick fonts-wqy-microhei mariadb-server mariadb-client python3-aiosmtpd openssl >/dev/null
    fi
}

# $1: the data folder's name under .run (the tests keep theirs apart from the program's)
start_db() {
    db=${1:-mariadb}
    local dir=$run/$db
    mkdir -p "$dir"
    if [ ! -d "$dir/data/mysql" ]; then
        mariadb-install-db --no-defaults --user=root --datadir="$dir/data" --auth-root-authentication-method=socket >"$dir/install.log"
    fi
    mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$dir/sock" --port=3306 --bind-address=127.0.0.1 \
        --pid-file="$dir/pid" --sql-mode=MSSQL --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci >"$dir/log" 2>&1 &
    for i in $(seq 60); do mariadb-admin --socket="$dir/sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
    mariadb --socket="$dir/sock" -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS evaporate CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'evaporate'@'127.0.0.1' IDENTIFIED BY 'evaporate';
GRANT ALL ON evaporate.* TO 'evaporate'@'127.0.0.1';
SQL
    mariadb --socket="$dir/sock" -uroot evaporate <"$root/src/schema.sql"
}

stop_db() {
    local pid=$run/${db:-mariadb}/pid
    [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null
    for i in $(seq 40); do [ -f "$pid" ] || break; sleep 0.5; done
}

# The mail-server stand-in: a certificate for DNS:localhost, made once a machine and trusted by Mono,
# then stubs/mailserver.py, which keeps each message it receives in .run/mail/messages.
start_mail() {
    local dir=$run/mail certs=$HOME/.local/share/evaporate-mail
    mkdir -p "$dir" "$certs"
    if [ ! -f "$certs/cert.pem" ]; then
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
            -keyout "$certs/key.pem" -out "$certs/cert.pem" 2>/dev/null
    fi
    cert-sync --user "$certs/cert.pem" >/dev/null
    /usr/bin/python3 "$root/stubs/mailserver.py" "$dir/messages" "$certs/cert.pem" "$certs/key.pem" >"$dir/log" 2>&1 &
    echo $! >"$dir/pid"
    for i in $(seq 40); do (echo >/dev/tcp/127.0.0.1/587) 2>/dev/null && break; sleep 0.25; done
    export EVAPORATE_MAIL_DIR=$dir/messages
}

stop_mail() {
    [ -f "$run/mail/pid" ] && kill "$(cat "$run/mail/pid")" 2>/dev/null && rm -f "$run/mail/pid"
}

build() {
    (cd "$root" && dotnet build src/Evaporate.csproj -nologo -v q)
}
