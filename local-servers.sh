# Sourced by tests/run-tests.sh and start.sh: starts the vendor's hosts as local servers on loopback, each with a fresh folder
# (FTP: python3-pyftpdlib, the first account of WebAccessFTP.initializeAccounts; mail: python3-aiosmtpd saving to a maildir),
# exports the settings that point the program at them, and stops them (by their own process ids) when the script ends.
local_work="$(mktemp -d)"
local_pids=()
stop_local_servers() { for pid in "${local_pids[@]}"; do kill "$pid" 2>/dev/null || true; done; }
trap stop_local_servers EXIT
free_port() { /usr/bin/python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'; }

export QUAVIVIA_TEST_FTP_ROOT="$local_work/ftp"
mkdir -p "$QUAVIVIA_TEST_FTP_ROOT/public_html/quavivia_software/protected/licenses" \
         "$QUAVIVIA_TEST_FTP_ROOT/public_html/quavivia_software/protected/downloadable_sw"
export QUAVIVIA_FTP_HOST=127.0.0.1 QUAVIVIA_FTP_PORT="$(free_port)" QUAVIVIA_FTP_PASSWORD_JP='<FTP_PASSWORD_JP>'
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$QUAVIVIA_FTP_PORT" -u '<FTP_USER_JP>' -P "$QUAVIVIA_FTP_PASSWORD_JP" \
    -d "$QUAVIVIA_TEST_FTP_ROOT" -w > "$local_work/ftp.log" 2>&1 &
local_pids+=($!)

export QUAVIVIA_TEST_MAILDIR="$local_work/maildir"
mkdir -p "$QUAVIVIA_TEST_MAILDIR"/{cur,new,tmp}
export QUAVIVIA_SMTP_HOST=127.0.0.1 QUAVIVIA_SMTP_PORT="$(free_port)"
/usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$QUAVIVIA_SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$QUAVIVIA_TEST_MAILDIR" > "$local_work/smtp.log" 2>&1 &
local_pids+=($!)
sleep 1
