#!/usr/bin/env bash
# 全体をビルドし、SMTPスタンドインを起動して全テストを実行する(Mono、xvfb-run)
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o stubs/kernel32/libkernel32.so stubs/kernel32/kernel32.c
dotnet build -c Release AutoMorningMail.sln

work=$(mktemp -d)
export SMTP_USER=taro@example.org SMTP_PASS=secret SMTP_PORT=2525 SMTPS_PORT=4650
export SMTP_MAILDIR=$work/plain SMTPS_MAILDIR=$work/tls
/usr/bin/python3 stubs/smtp/server.py $SMTP_PORT "$SMTP_MAILDIR" $SMTP_USER $SMTP_PASS > "$work/smtp.log" 2>&1 &
plain=$!
/usr/bin/python3 stubs/smtp/server.py $SMTPS_PORT "$SMTPS_MAILDIR" $SMTP_USER $SMTP_PASS --tls > "$work/smtps.log" 2>&1 &
tls=$!
trap 'kill $plain $tls' EXIT
for _ in $(seq 100); do
    grep -q listening "$work/smtp.log" && grep -q listening "$work/smtps.log" && break
    sleep 0.2
done

# -noreset: System.DrawingはフォームがXに接続する前に一度接続して切るため、その間にXvfbがリセットすると
# フォームが画面を開けない。-appdomains denied: 終了時のAppDomainアンロードがMonoのタイマースレッドを待って止まるのを避ける
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
LD_PRELOAD=$PWD/stubs/kernel32/libkernel32.so MONO_IOMAP=all \
    xvfb-run -a -s -noreset mono "$runner" tests/AutoMorningMail.Tests/bin/Release/net48/AutoMorningMail.Tests.dll \
    -noshadow -appdomains denied "$@"
