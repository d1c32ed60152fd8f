#!/bin/bash
# Builds the site, serves a fresh copy of it on a free local port and checks its jobs over HTTP.
cd "$(dirname "$0")" && dotnet build src/musicx.csproj > /dev/null || exit 1
site=$(mktemp -d) && cp -r src/. $site && rm -rf $site/App_Data/*.db $site/songs
for port in $(shuf -i 20000-60000 -n 50); do (echo > /dev/tcp/127.0.0.1/$port) 2> /dev/null || break; done
setsid ./serve.sh $site $port > $site/serve.log 2>&1 &
trap "kill -- -$!; rm -rf $site" EXIT
B=127.0.0.1:$port pass=0 fail=0
curl() { command curl -b $site/jar -c $site/jar "$@"; }
get() { curl -s "$B/$1" "${@:2}"; }
post() { curl -s -o /dev/null $B/"$@"; }
has() { local page=$(get "$1"); shift; for text; do [[ $page == *"$text"* ]] || return 1; done; }
opens() { for page; do curl -sf -o /dev/null $B/$page || return 1; done; }
verify() { get Account/Verify -d "uname=$1&pass=$2"; }
check() { if eval "$2"; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
for i in {1..60}; do opens "" && break; sleep 1; done
head -c 3000000 /dev/urandom > $site/song.wav

check "the start page has the log-in form" 'has "" Account/Verify Account/signup'

post Account/signupsubmit -d "User_Name=admin&Password=pw"
post Account/signupsubmit -d "User_Name=bob&Password=pw"
check "Check answers whether a name is taken" '[[ $(get "Account/Check?name=bob") == true && $(get "Account/Check?name=eve") == false ]]'
check "Verify answers 1 for the admin, 2 for a user, 0 for a wrong password" '[[ $(verify admin pw)$(verify bob pw)$(verify bob x)$(get "Home/Verify?uname=bob&pass=pw") == 1202 ]]'
check "only the admin opens the admin's pages" '! has Admin/Index /Admin/upload && verify admin pw > /dev/null && has Admin/Index /Admin/upload'
check "every page opens" 'opens Home/Home Home/Search Home/upload Admin/Admin Admin/search Admin/upload Account/signup'
check "About, Contact and the admin's start page show their text" 'has Home/About About && has Home/Contact "Your contact page." && has Admin/About "Your application description page." && has Admin/Contact "Your contact page." && has Admin/Index /Admin/Admin /Admin/upload'

sqlite3 $site/App_Data/Database.db "INSERT INTO songs (Name, category, artist, filePath) VALUES ('Kept', 'Jazz', 'Ann', '/songs/kept.mp3')"
check "both lists show the songs in the database with a player" 'has Home/Home "Kept - Ann (Jazz)" "<audio controls src=\"/songs/kept.mp3\">" && has Admin/Admin "Kept - Ann (Jazz)" "<audio controls src=\"/songs/kept.mp3\">" /Admin/Update/1 /Admin/Delete/1'

post Home/uploadSong -F title=Home -F category=Pop -F artist=Bo -F file=@$site/song.wav
check "upload through Home saves the file and lists the song" 'cmp -s $site/song.wav $site/songs/song.mp3 && has Home/Home "Home - Bo (Pop)" "src=\"/songs/song.mp3\""'
post Admin/uploadSong -F title=Admin -F category=Rock -F artist=Cy -F "file=@$site/song.wav;filename=admin.ogg"
check "upload through Admin saves the file and lists the song" '[ -s $site/songs/admin.mp3 ] && has Admin/Admin "Admin - Cy (Rock)" "src=\"/songs/admin.mp3\""'
check "SearchResult answers the song, nothing for an unknown name" '[[ $(get "Home/SearchResult?name=Admin") == "{\"Name\":\"Admin\",\"Category\":\"Rock\",\"Artist\":\"Cy\",\"PAth\":\"/songs/admin.mp3\"}" && $(get "Home/SearchResult?name=None" -w %{http_code}) == 200 ]]'

post Admin/UpdateSubmit -F id=3 -F title=New -F category=Folk -F artist=Di -F "file=@/dev/null;filename="
check "UpdateSubmit changes the fields and keeps the file when none is sent" 'has Admin/Update/3 "value=\"New\"" "value=\"Folk\"" "value=\"Di\"" && has Admin/Admin "New - Di (Folk)" "src=\"/songs/admin.mp3\""'
post Admin/UpdateSubmit -F id=3 -F title=New -F category=Folk -F artist=Di -F "file=@$site/song.wav;filename=other.wav"
check "UpdateSubmit changes the file when one is sent" '[ -s $site/songs/other.mp3 ] && has Admin/Admin "New - Di (Folk)" "src=\"/songs/other.mp3\""'
post Admin/Delete/2
check "Delete removes the song" '! has Admin/Admin "Home - Bo" && has Admin/Admin "New - Di"'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
