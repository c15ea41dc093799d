#!/usr/bin/env bash
# Builds, then runs each tests/NAME.in through the example and compares with NAME.out.
cd "$(dirname "$0")" && dotnet build -v q --nologo || exit 1
passed=0
total=0
for input in tests/*.in; do
    total=$((total + 1))
    dotnet run --no-build -- 0 1 < "$input" | diff - "${input%.in}.out" && passed=$((passed + 1))
done
echo "$passed passed, $((total - passed)) failed"
[ $passed = $total ]
