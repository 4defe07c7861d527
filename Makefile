MCS=mcs -t:library -r:System.Web -r:System.Configuration
BIN=stubs/site/bin

build: $(BIN)/Support.dll

$(BIN)/Kernel.dll: stubs/Kernel.cs
	mkdir -p $(BIN)
	$(MCS) -out:$@ $<

$(BIN)/Support.dll: $(BIN)/Kernel.dll $(shell find src -name '*.cs')
	$(MCS) -r:$< -out:$@ $(filter %.cs,$^)

start: build
	trap 'kill 0' INT; nginx -p stubs -c nginx.conf & fastcgi-mono-server4 /applications=/:stubs/site /socket=tcp:127.0.0.1:9000 & wait

test: build
	bash tests/site.sh

.PHONY: build start test
