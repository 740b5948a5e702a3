#!/usr/bin/env bash
# Builds the site, the client and its example, runs the client's test against a site not yet
# started, serves the site, runs the other tests and stops the site again, whatever they give.
set -e
cd "$(dirname "$0")"
dotnet build DemoZipTelerik.Web
dotnet build examples/Search
dotnet test tests --filter "FullyQualifiedName~WhenTheSiteIsNotStarted"
setsid ./start-site.sh &
site=$!
trap 'kill -- -$site' EXIT
# Up to a minute for nginx and the FastCGI server to listen.
for i in $(seq 60)
do
    (exec 3<>/dev/tcp/127.0.0.1/80 4<>/dev/tcp/127.0.0.1/9000) 2>/dev/null && break
    sleep 1
done
dotnet test tests --filter "FullyQualifiedName!~WhenTheSiteIsNotStarted"
