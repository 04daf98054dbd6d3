# A check greps for what Note's rules give; "|" ends a line.
dotnet build -v q || exit 1
pass=0 fail=0
check() {
    if dotnet run --no-build -- $2 | tr '\n' '|' | grep -q "$3"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi
}
check start 0.1 'music on, bravo 0.0, rings 1.4/'
check late '0.1 1.4' '1.25s[^|]*|missed: scene 0 loads again|$'
check early '0.1 0.8' '1.00s[^|]*|missed: scene 0 loads again|$'
check hand-over '0.1 1.1' ' 1.9/1.0 1.0/1.0 hidden|.* 2.4/0.6 1.4/1.0 1.0/1.0|'
check finish '0.1 1.1 2.1' 'bravo 1.0, rings gone gone gone|$'
check quit Escape '^quit|$'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
