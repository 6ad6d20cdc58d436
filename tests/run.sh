#!/bin/bash
# Checks each job of Inventory/Vendors.aspx over HTTP, with the page served by ./start.sh.
cd "$(dirname "$0")/.."
dotnet build src/Program.csproj >/dev/null || exit 1
mariadb pos -e "REPLACE INTO VendorGroup VALUES (901,1,'Shop group'),(902,2,'Other shop group');
  REPLACE INTO Provinces VALUES (901,1,'Province one'),(902,2,'Province two');" || exit 1
setsid ./start.sh >/dev/null 2>&1 &
server=$!
trap 'kill -- -$server' EXIT
url=http://localhost:8080/Inventory/Vendors.aspx
head=$(curl -s --retry 30 --retry-delay 2 --retry-connrefused -w '\n%{http_code} %{redirect_url}' $url | tail -1)
one=$(curl -s "$url?StaffID=7&LangID=1&StaffRoleID=3")
two=$(curl -s "$url?StaffID=7&LangID=2&StaffRoleID=3")
# more loads, so that connections left open by Page_Unload pile up
for i in 1 2 3 4 5 6 7 8; do curl -s -o /dev/null "$url?StaffID=7&LangID=1&StaffRoleID=3"; done
passed=0 failed=0
check() { if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$2" <<< "$1"; }
lacks() { ! has "$@"; }
list() { sed -n "/<select name=\"$1\"/,/<\/select>/p" <<< "$one"; }
group='<option selected="selected" value="901_1">Shop group</option>'
check "redirect to the login page" test "$head" = "302 http://localhost:8080/Login.aspx"
check "page_var" has "$one" 'var page_var = {"staffId":7,"staffRole":3,"langId":1, "dbShopId": 1}'
check "texts" has "$one" '<span id="lbl_1_1">Vendors</span>'
check "last text" has "$one" '<span id="lbl_4_14">No vendor found.</span>'
check "ddlVendorGroup" has "$(list ddlVendorGroup)" "$group"
check "ddlAddEditVenderGroup" has "$(list ddlAddEditVenderGroup)" "$group"
check "another shop's group" lacks "$one" 902_2
check "ddlProvince" has "$(list ddlProvince)" '<option value="901">Province one</option>'
check "another language's province" lacks "$one" 'Province two'
check "no texts in LangID 2" has "$two" '<span id="lbl_1_1"></span>'
check "LangID 2 province" has "$two" '<option value="902">Province two</option>'
check "connections closed" test "$(mariadb -Ne "SELECT COUNT(*) FROM information_schema.processlist WHERE user='pos'")" -le 2
echo "$passed passed, $failed failed"
[ $failed = 0 ]
